/*
 * Plays the race scene, mostly entered through Race with a zero-based level index, and checks
 * timer text, time scale, panels, health and the saved coins and unlock values. Level index n
 * appears as level n+1 in texts and track names, index 10 is free mode, and the timed levels here
 * start at 1:30. Ad results end whatever ad an earlier click or scene change left showing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RaceTests : GameTest
{
    [Fact]
    public void RaceStartsWithTheChosenCarAtTheLevelsStart()
    {
        PlayerPrefs.SetInt("unlocklevel", 4);
        PlayerPrefs.SetInt("car", 3);
        Load("GP");
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal("PlayerCar4", car.name);
        // Car index 3 loads PlayerCar4, and level index 4 places it at z 400 on Level5Track; 1:30
        // is ninety seconds and health starts at 30.
        Assert.Equal(400f, car.transform.position.z);
        Assert.True(Shown("Level5Track") && Shown("DirectionalLight") && Shown("Timer"));
        Assert.False(Shown("Level1Track") || Shown("Nitro") || Shown("Coins"));
        Assert.Equal("Skybox5", RenderSettings.skybox.name);
        Assert.Equal("Level 5: reach the finish before the time runs out.", TextOf("ObjectiveText"));
        Assert.Equal("1:30", TextOf("Timer"));
        Assert.Equal(30f, Player.Find("Health").GetComponent<UnityEngine.UI.Slider>().value);
    }

    [Fact]
    public void LevelsThreeAndEightAndFreeModeHaveTheirOwnSetUp()
    {
        // Level index 2 has no directional light, index 7 adds Nitro, and index 10 swaps the timer
        // for a coin counter with MyTimer at 10000.
        Race(2);
        Assert.False(Shown("DirectionalLight"));
        Race(7);
        Assert.True(Shown("DirectionalLight") && Shown("Nitro"));
        GameManagerGP game = Race(10);
        Assert.True(Shown("FreeModeTrack") && Shown("Coins"));
        Assert.False(Shown("Timer"));
        Assert.Equal(10000f, game.MyTimer, 0);
        Assert.Equal("Collect as many coins as you can and get reward.", TextOf("ObjectiveText"));
    }

    [Fact]
    public void StartPanelFreezesAndEscapeOrButtonsPauseAndResume()
    {
        PlayerPrefs.SetInt("unlocklevel", 1);
        Load("GP");
        Assert.True(Shown("StartPanel"));
        // Before startButton the clock stands still, so a second of waiting leaves 1:30.
        Do("wait 1");
        Assert.Equal("1:30", TextOf("Timer"));
        Do("click startButton", "wait 2");
        Assert.False(Shown("StartPanel"));
        Assert.Equal("1:27", TextOf("Timer"));
        // Escape toggles the pause panel and time scale between 0 and 1; PauseGameButton and
        // ResumeButton do the same.
        Do("key escape");
        Assert.True(Shown("GamePausedPanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Level 2: paused.", TextOf("PauseText"));
        Do("key escape");
        Assert.False(Shown("GamePausedPanel"));
        Assert.Equal(1f, Time.timeScale);
        Do("click PauseGameButton");
        Assert.Equal(0f, Time.timeScale);
        Do("click ResumeButton");
        Assert.False(Shown("GamePausedPanel"));
        Assert.Equal(1f, Time.timeScale);

        Race(10);
        Do("key escape");
        Assert.Equal("Collect as many coins as you can.", TextOf("PauseText"));
    }

    [Fact]
    public void TimeUpBringsTheFailPanelWithTheLevelsText()
    {
        Race(3);
        Do("wait 10");
        Assert.Equal("1:19", TextOf("Timer"));
        // The 66-second wait passes the extra time offer, which Canceladplay declines; the fail
        // panel appears only in the last 1.5 seconds of waiting, after the clock has run out.
        Do("wait 66", "click Canceladplay", "wait 15.5");
        Assert.False(Shown("GameFailPanel"));
        Do("wait 1.5");
        Assert.True(Shown("GameFailPanel") && Shown("UnlockLevelAd"));
        Assert.Equal("Level 4 failed.", TextOf("FailText"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void FreeModeFailPaysTheCoinBonus()
    {
        PlayerPrefs.SetInt("coins", 100);
        Race(10);
        // Two coins give a bonus of 20, raising saved coins from 100 to 120, and free mode offers
        // no level unlock ad.
        Do("hit coin", "hit coin");
        Assert.Equal("2", TextOf("Coins"));
        Do("hit gameover", "wait 2");
        Assert.True(Shown("GameFailPanel"));
        Assert.False(Shown("UnlockLevelAd"));
        Assert.Equal("You have collected 2coins. Your bonus is 20", TextOf("FailText"));
        Assert.Equal(120, Saved("coins"));
    }

    [Fact]
    public void ExtraTimeOfferFreezesTheRaceAndAFinishedAdAddsThirtySeconds()
    {
        GameManagerGP game = Race(0);
        // From 90 seconds the offer appears once about 15 remain, between 74.9 and 75.1 seconds
        // in, freezing time and muting music.
        Do("wait 74.9");
        Assert.False(Shown("ExtraTimeOffer"));
        Do("wait 0.2");
        Assert.True(Shown("ExtraTimeOffer"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Player.Find("Music").GetComponent<AudioSource>().mute);
        // A skipped ad keeps the offer and about 15 seconds; a finished one adds 30, giving 44.8
        // to 45, resumes time and unmutes.
        Do("click GetExtraTime", "ad skipped");
        Assert.InRange(game.MyTimer, 14.8f, 15f);
        Do("click GetExtraTime", "ad finished");
        Assert.InRange(game.MyTimer, 44.8f, 45f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("ExtraTimeOffer") || Player.Find("Music").GetComponent<AudioSource>().mute);
        // Thirty more seconds bring the clock back near 15 without a second offer in the same run.
        Do("wait 30");
        Assert.False(Shown("ExtraTimeOffer"));
    }

    [Fact]
    public void DecliningExtraTimeEndsTheOfferForTheRun()
    {
        Race(0);
        // Declining resumes time and the offer does not return; a new race brings it back.
        Do("wait 75.1", "click Canceladplay");
        Assert.Equal(1f, Time.timeScale);
        Do("wait 1");
        Assert.False(Shown("ExtraTimeOffer"));
        Race(0);
        Do("wait 75.1");
        Assert.True(Shown("ExtraTimeOffer"));
    }

    [Fact]
    public void NoExtraTimeOfferWhileAnAdIsShowing()
    {
        Race(0);
        // RestartButton leaves an interstitial showing; the next race starts with it still open,
        // and at 76 seconds no offer appears and time keeps running.
        Do("click RestartButton");
        Race(0);
        Do("wait 76");
        Assert.False(Shown("ExtraTimeOffer"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FinishSlowsTimeThenTheWinPanelPaysAndUnlocks()
    {
        Race(0);
        // levelcomplete slows time to 0.33; the win panel shows between 8.9 and 9.2 seconds of
        // waiting, pays 1000 coins, raises unlock from 0 to 1 and stops time.
        Do("hit levelcomplete");
        Assert.Equal(0.33f, Time.timeScale);
        Assert.True(Shown("FinishParticles1"));
        Do("wait 8.9");
        Assert.False(Shown("GameCompletePanel"));
        Do("wait 0.3");
        Assert.True(Shown("GameCompletePanel"));
        Assert.Equal("Level 1 complete!", TextOf("WinText"));
        Assert.Equal(1000, Saved("coins"));
        Assert.Equal(1, Saved("unlock"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void UnlockAdvancesOnlyFromTheFurthestLevel()
    {
        // With unlock 3, finishing index 1 leaves it at 3; only finishing index 3 raises it to 4,
        // and the two wins pay 1000 each, 2000 in all.
        PlayerPrefs.SetInt("unlock", 3);
        Race(1);
        Do("hit levelcomplete2", "wait 10");
        Assert.Equal(3, Saved("unlock"));
        Race(3);
        Do("hit levelcomplete4", "wait 10");
        Assert.Equal(4, Saved("unlock"));
        Assert.Equal(2000, Saved("coins"));
    }

    [Fact]
    public void LevelFiveFinishesOnlyWithThreeKeys()
    {
        Race(4);
        // Two keys bring KeysNeededPanel instead of the win; three complete level 5.
        Do("hit Key", "hit Key", "hit levelcomplete5", "wait 10");
        Assert.True(Shown("KeysNeededPanel"));
        Assert.False(Shown("GameCompletePanel"));
        Race(4);
        Do("hit Key", "hit Key", "hit Key", "hit levelcomplete5", "wait 10");
        Assert.True(Shown("GameCompletePanel") && Shown("FinishParticles5"));
        Assert.Equal("Level 5 complete!", TextOf("WinText"));
    }

    [Fact]
    public void FreeModeFinishShowsItsOwnPanel()
    {
        Race(10);
        // Free mode finishes on its own trigger and panel, not the level win panel.
        Do("hit freemodecomplete", "wait 10");
        Assert.True(Shown("FreeModeCompletePanel") && Shown("FreeModeParticles"));
        Assert.False(Shown("GameCompletePanel"));
    }

    [Fact]
    public void PickupsAreTakenAndHazardsEmptyHealth()
    {
        GameManagerGP game = Race(0);
        // One coin and two boosts count into MyCoins and GetBoost; a wall crash leaves health at
        // 30, while fire empties it and the fail panel follows within 1.6 seconds, as it does
        // after gameover.
        Do("hit coin", "hit boost", "hit boost");
        Assert.Equal(1, game.MyCoins);
        Assert.Equal(2, game.GetBoost);
        Do("crash wall");
        Assert.Equal(30f, game.HealthSlider.value);
        Do("crash fire");
        Assert.Equal(0f, game.HealthSlider.value);
        Do("wait 1.6");
        Assert.True(Shown("GameFailPanel"));
        Assert.Equal("Level 1 failed.", TextOf("FailText"));
        Race(0);
        Do("hit gameover", "wait 1.6");
        Assert.True(Shown("GameFailPanel"));
    }

    [Fact]
    public void LeavingARaceGoesToTheMenuWithAnInterstitial()
    {
        Race(0);
        // RestartButton and NextButton both open the menu on level selection, and all three
        // buttons start an interstitial that the next ad result ends.
        Do("click RestartButton");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.True(Shown("LevelSelectionPanel") && Advertisement.isShowing);
        Do("ad finished");
        Race(0);
        Do("click MainmenuButton");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.True(Advertisement.isShowing);
        Do("ad finished");
        // Clearing preferences first leaves nothing from earlier races to open level selection, so
        // NextButton must do it alone.
        PlayerPrefs.DeleteAll();
        Race(0);
        Do("click NextButton");
        Assert.True(Shown("LevelSelectionPanel") && Advertisement.isShowing);
    }

    [Fact]
    public void FinishedAdsPayTheirRewards()
    {
        Load("MainMenu");
        // A finished reward ad on GetExtraCoin adds 500 to zero coins.
        Do("click GetExtraCoin", "ad finished");
        Assert.Equal(500, Saved("coins"));
        Race(2);
        // Fire empties health, the fail panel arrives within two seconds, and a finished unlock ad
        // raises unlock from 0 to 1 and returns to the menu.
        Do("crash fire", "wait 2", "click UnlockLevelAd", "ad finished");
        Assert.Equal(1, Saved("unlock"));
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void SkippedOrFailedAdsPayNothing()
    {
        Load("MainMenu");
        Do("click GetExtraCoin", "ad skipped", "click GetExtraCoin", "ad failed");
        Assert.Equal(0, Saved("coins"));
        Race(2);
        // Skipped and failed ads leave coins and unlock at 0 and the race scene loaded.
        Do("crash fire", "wait 2", "click UnlockLevelAd", "ad skipped", "click UnlockLevelAd", "ad failed");
        Assert.Equal(0, Saved("unlock"));
        Assert.Equal("GP", Engine.SceneName);
    }

    [Fact]
    public void FreeUnlockOpensTheMenuOnLevelSelectionWithOneMoreLevel()
    {
        Race(0);
        // My_levelsGet after failing the first level raises unlock to 1, so level selection opens
        // Level2 but not Level3.
        Do("crash fire", "wait 2", "click My_levelsGet");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.True(Interactable("Level2"));
        Assert.False(Interactable("Level3"));
    }

    [Fact]
    public void SettingsPauseAndEachControllerResumes()
    {
        Race(0);
        Do("click SettingsBtn");
        Assert.True(Shown("SettingsPanel"));
        Assert.Equal(0f, Time.timeScale);
        // SettingsBtn freezes time; each controller button sets controller (tilt 1, steering 2,
        // arrow buttons 0), hides the panel and resumes time.
        RCC_MobileButtons controls = Object.FindObjectOfType<RCC_MobileButtons>();
        Do("click tilt");
        Assert.Equal(1, controls.controller);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("SettingsPanel"));
        Do("click SettingsBtn", "click steering");
        Assert.Equal(2, controls.controller);
        Do("click SettingsBtn", "click arrowbuttons");
        Assert.Equal(0, controls.controller);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TutorialPanelsFollowOneAnotherOnTheFirstRace()
    {
        // Load rather than Race leaves demo unset, so the tutorial runs: eight panels in order,
        // each freezing time until OKButton, the next appearing within 3.1 seconds.
        Load("GP");
        Do("click startButton", "wait 2.1");
        string[] panels = { "RaceDemo", "BrakeDemo", "MovementDemo", "NitroDemo", "NitroStatusDemo", "SettingDemo", "TimeDemo", "PauseDemo" };
        foreach (string panel in panels)
        {
            Assert.True(Shown(panel));
            Assert.Equal(0f, Time.timeScale);
            Do("click OKButton");
            Assert.False(Shown(panel));
            Do("wait 3.1");
        }
        // Finishing the tutorial saves demo as 1, so the next race starts without it.
        Assert.Equal(1, Saved("demo"));
        Load("GP");
        Do("click startButton", "wait 2.1");
        Assert.False(Shown("RaceDemo"));
    }
}
