/*
 * Drives the story and main menu scenes through clicks, key presses, waits and ad results, then
 * checks which panels are active, what labels read and which preference values were saved. Each
 * test begins on fresh preferences from the base constructor, so seeded values such as coins,
 * unlock, next or carpurchased keys are its only starting state. Ad commands end the ad an earlier
 * click started, which is why they come before the next click in the same list.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchTypesTheStoryAndLaterLaunchesSkipIt()
    {
        Load("Storyline");
        Do("wait 1");
        string story = Player.Find("StorylineManager").GetComponent<StorylineManager>().storylineStatements;
        // One second into the typing only part of the statement is shown; the range tolerates
        // frame timing instead of pinning an exact character count.
        Assert.InRange(TextOf("StoryText").Length, 23, 25);
        Do("wait 4");
        Assert.Equal(story, TextOf("StoryText"));
        Do("click CloseStoryLine");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.Equal(1, Saved("firstplay"));

        // With firstplay now 1, the reload types nothing and leaves for the menu somewhere between
        // 0.4 and 0.6 seconds in.
        Load("Storyline");
        Do("wait 0.4");
        Assert.Equal("Storyline", Engine.SceneName);
        Assert.Equal("", TextOf("StoryText"));
        Do("wait 0.2");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void MenuShowsCoinsAndBackStepsBackWithAVideoAd()
    {
        PlayerPrefs.SetInt("coins", 1234);
        Load("MainMenu");
        Assert.Equal("1234", TextOf("CoinTotal"));
        Do("click playButton", "click goButton", "click ChallengeMode");
        Assert.True(Shown("LevelSelectionPanel"));
        Do("click BackButton");
        Assert.True(Shown("ModePanel"));
        // Stepping back from level selection starts a video ad; each later back press follows an
        // ad result that ends the previous one, stepping ModePanel, GaragePanel, MainMenuPanel.
        Assert.True(Advertisement.isShowing);
        Do("ad finished", "click BackButton");
        Assert.True(Shown("GaragePanel"));
        Do("ad skipped", "click BackButton");
        Assert.True(Shown("MainMenuPanel"));
        Assert.False(Shown("GaragePanel") || Shown("GarageCar1"));
        // With 1234 coins the car at index 1, which costs 5000 in the purchase test below, cannot
        // be bought, so the shortfall panel opens and BackButton returns to the garage.
        Do("ad failed", "click playButton", "click rightButton", "click PurchaseFunction 1");
        Assert.True(Shown("NotEnoughCoinsPanel"));
        Do("click BackButton");
        Assert.True(Shown("GaragePanel"));
        Assert.False(Shown("NotEnoughCoinsPanel"));
    }

    [Fact]
    public void NextOpensLevelSelectionDirectly()
    {
        PlayerPrefs.SetInt("next", 1);
        Load("MainMenu");
        // A saved next of 1 makes the menu skip its main panel.
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.False(Shown("MainMenuPanel"));
    }

    [Fact]
    public void EscapeAndQuitButtonsAndStorePages()
    {
        Load("MainMenu");
        Do("key escape");
        Assert.True(Shown("QuitPanel"));
        Do("key escape");
        Assert.True(Shown("MainMenuPanel"));
        Assert.False(Shown("QuitPanel"));
        Do("click QuitButton", "click QuitNo");
        Assert.True(Shown("MainMenuPanel"));
        // Output captures console text, where opening a store page is printed as an open url line.
        string pages = Output("click RateUs", "click moreGames");
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=", pages);
        Assert.Contains("open url: https://play.google.com/store/apps/developer?id=", pages);
        Do("click QuitButton", "click QuitYes");
        Assert.True(Application.quit);
    }

    [Fact]
    public void SoundSwitchIsSavedAndReadByBothScenes()
    {
        Load("MainMenu");
        Do("click SoundOnOff");
        // Sound 1 means muted; the race scene reads the same key, and switching back to 0 unmutes
        // both scenes.
        Assert.Equal(1, Saved("Sound"));
        Assert.True(Player.Find("Music").GetComponent<AudioSource>().mute);
        Assert.Equal("soundOff", Player.Find("SoundButton").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Race(1);
        Assert.True(Player.Find("Music").GetComponent<AudioSource>().mute);
        Load("MainMenu");
        Assert.True(Player.Find("Music").GetComponent<AudioSource>().mute);
        Do("click SoundOnOff");
        Assert.False(Player.Find("Music").GetComponent<AudioSource>().mute);
        Assert.Equal("soundOn", Player.Find("SoundButton").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Race(1);
        Assert.False(Player.Find("Music").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void GarageBuysACarAndGoSavesIt()
    {
        PlayerPrefs.SetInt("coins", 5000);
        Load("MainMenu");
        Do("click playButton");
        Assert.True(Shown("GarageCar1") && Shown("Qualities0") && Shown("goButton"));
        Assert.False(Shown("leftButton"));
        Do("click rightButton");
        Assert.True(Shown("GarageCar2") && Shown("Qualities1") && Shown("PurchaseFunction 1"));
        Assert.False(Shown("goButton") || Shown("GarageCar1"));
        // The car at index 1 costs exactly 5000: buying it leaves 0 coins, saves carpurchased1 and
        // hides its buy button.
        Do("click PurchaseFunction 1");
        Assert.Equal(0, Saved("coins"));
        Assert.Equal(1, Saved("carpurchased1"));
        Assert.False(Shown("PurchaseFunction 1"));
        // goButton saves the shown car's index, 1, as car and moves on to the mode panel.
        Do("click goButton");
        Assert.Equal(1, Saved("car"));
        Assert.True(Shown("ModePanel"));
        Assert.False(Shown("GaragePanel") || Shown("GarageCar2"));
    }

    [Fact]
    public void GaragePriceCheckAsksForThePriceTaken()
    {
        PlayerPrefs.SetInt("coins", 4500);
        Load("MainMenu");
        // Three right clicks from the first car reach index 3; 4500 coins is short, so neither its
        // flag nor the coins change.
        Do("click playButton", "click rightButton", "click rightButton", "click rightButton", "click PurchaseFunction 3");
        Assert.Equal(0, Saved("carpurchased3"));
        Assert.Equal(4500, Saved("coins"));
        Assert.True(Shown("NotEnoughCoinsPanel"));
        Assert.False(Shown("GaragePanel"));

        PlayerPrefs.SetInt("coins", 15000);
        // BackButton returns to the garage at the first car, hence three more right clicks; 15000
        // coins buys car 3 and leaves 0, so the price checked is the price taken.
        Do("click BackButton", "click rightButton", "click rightButton", "click rightButton", "click PurchaseFunction 3");
        Assert.Equal(1, Saved("carpurchased3"));
        Assert.Equal(0, Saved("coins"));
        Assert.True(Shown("goButton"));
    }

    [Fact]
    public void GarageShowsBuyButtonsOnlyForCarsNotBought()
    {
        // Purchase keys are zero-based while car objects are one-based: carpurchased2 owns
        // GarageCar3 and carpurchased10 owns GarageCar11.
        PlayerPrefs.SetInt("carpurchased2", 1);
        PlayerPrefs.SetInt("carpurchased10", 1);
        Load("MainMenu");
        Do("click playButton", "click rightButton", "click rightButton");
        Assert.True(Shown("goButton"));
        Do("click rightButton");
        Assert.True(Shown("PurchaseFunction 3"));
        Assert.False(Shown("goButton"));
        Do("click leftButton");
        Assert.True(Shown("GarageCar3") && Shown("goButton"));
        Assert.False(Shown("PurchaseFunction 3") || Shown("PurchaseFunction 2"));
        Do("click leftButton");
        Assert.True(Shown("PurchaseFunction 1"));
        Assert.False(Shown("goButton"));
        // Nine right clicks from index 1 reach index 10, the last car, where rightButton is hidden
        // and a further click leaves GarageCar11 showing.
        for (int i = 0; i < 9; i++) Do("click rightButton");
        Assert.True(Shown("GarageCar11") && Shown("goButton"));
        Assert.False(Shown("rightButton"));
        Do("click rightButton");
        Assert.True(Shown("GarageCar11"));
    }

    [Fact]
    public void LevelSelectionOpensTheUnlockedLevels()
    {
        // unlock 2 opens Level1 through Level3, one more than its value; Level4 stays locked and
        // clicking it keeps the menu scene.
        PlayerPrefs.SetInt("unlock", 2);
        Load("MainMenu");
        Do("click playButton", "click goButton", "click ChallengeMode");
        Assert.True(Interactable("Level1") && Interactable("Level3"));
        Assert.False(Interactable("Level4") || Interactable("FreeMode"));
        Do("click Level4");
        Assert.Equal("MainMenu", Engine.SceneName);
        Do("click Level3");
        // Level3 saves its zero-based index 2 as unlocklevel before loading the race.
        Assert.Equal(2, Saved("unlocklevel"));
        Assert.Equal("GP", Engine.SceneName);

        // unlock 10 opens FreeMode, which races as level index 10.
        PlayerPrefs.SetInt("unlock", 10);
        PlayerPrefs.SetInt("next", 1);
        Load("MainMenu");
        Do("click FreeMode");
        Assert.Equal(10, Saved("unlocklevel"));
        Assert.Equal("GP", Engine.SceneName);
    }

    [Fact]
    public void ResetClearsEverySavedValue()
    {
        PlayerPrefs.SetInt("coins", 3000);
        PlayerPrefs.SetInt("firstplay", 1);
        Load("MainMenu");
        Do("click playerprefsdelete");
        // playerprefsdelete removes every key, not only the two seeded here.
        Assert.Empty(PlayerPrefs.All);
    }
}
