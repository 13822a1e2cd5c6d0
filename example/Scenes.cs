/*
 * Registers one builder per scene name with Engine, which runs it on load while Engine.Building
 * collects every new GameObject into the new scene. Each builder makes objects through small
 * helpers that parent, activate and add a component, then assigns them to the public fields of the
 * game's scripts, so the scripts find the references the editor would have serialized. Panels
 * start inactive so that their scripts get OnEnable only when the game shows them. Counts follow
 * ten levels plus free mode, eleven garage cars and fifteen player cars, and shared objects such
 * as the fail panel are handed to several scripts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes in code, as the Unity editor would hold them: every object and
/// serialized field that the scripts use, wired as they expect. Texts are placeholders and art is
/// blank (materials, sprites and clips carry only a name).
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Keys are the names given to Engine.Load; loading a name not registered here throws.
        Engine.Scenes["Storyline"] = Storyline;
        Engine.Scenes["MainMenu"] = MainMenu;
        Engine.Scenes["GP"] = GP;
    }

    /// <summary>
    /// The parent is set before SetActive so activeInHierarchy is right at once; while building,
    /// SetActive never calls OnEnable because the object belongs to Engine.Building, and Load
    /// enables the scene afterwards.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The object is activated first and the component added after; Load, not this helper, gives
    /// scripts their OnEnable.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Only the Button state is kept; Player.Click reaches the method through the object's name.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, bool interactable = true)
    {
        GameObject button = Obj(name, parent);
        button.AddComponent<Button>().interactable = interactable;
        return button;
    }

    /// <summary>The format filled with 1 to count.</summary>
    static string[] Texts(string format, int count)
    {
        // Numbering starts at 1: Texts("Level{0}", 3) gives Level1, Level2 and Level3, while the
        // arrays that hold them are indexed from 0.
        return Enumerable.Range(1, count).Select(i => string.Format(format, i)).ToArray();
    }

    static void Storyline()
    {
        StorylineManager manager = Add<StorylineManager>("StorylineManager");
        manager.storylineText = Label("StoryText", manager.gameObject);
        manager.storylineStatements = "The city banned street racing, so the last drivers took to the rooftops. Win ten races to be free.";
        // The loading panel is a root object that starts hidden.
        manager.LoadingPanel = Obj("LoadingPanel", null, false);
    }

    static void MainMenu()
    {
        // This AudioSource is apart from the manager's own click source below.
        Add<AudioSource>("Music");
        GameManagerMM menu = Add<GameManagerMM>("GameManagerMM");
        menu.Asource = menu.gameObject.AddComponent<AudioSource>();
        menu.Aclip = new AudioClip("click");
        menu.CoinText1 = Label("CoinTotal", menu.gameObject);
        menu.MainMenuPanel = Obj("MainMenuPanel");
        menu.soundOn = new Sprite("soundOn");
        menu.soundOff = new Sprite("soundOff");
        // The sound toggle is a child of the main menu panel and starts with the soundOn sprite.
        Image sound = Add<Image>("SoundButton", menu.MainMenuPanel);
        sound.sprite = menu.soundOn;
        menu.sound = sound.gameObject;
        menu.QuitPanel = Obj("QuitPanel", null, false);
        menu.ModePanel = Obj("ModePanel", null, false);
        menu.notEnoughPricePanel = Obj("NotEnoughCoinsPanel", null, false);
        menu.loadingScreen = Obj("LoadingScreen", null, false);
        menu.Players = Obj("Players");
        menu.GaragePanel = Obj("GaragePanel", null, false);
        // The garage script sits on the garage panel, so its OnEnable runs each time the panel is
        // activated.
        GarageUpdation garage = menu.GaragePanel.AddComponent<GarageUpdation>();
        garage.Asource = menu.Asource;
        garage.Aclip = menu.Aclip;
        // Eleven cars, GarageCar1 to GarageCar11, all hidden under Players.
        garage.CarsArray = Texts("GarageCar{0}", 11).Select(n => Obj(n, menu.Players, false)).ToArray();
        // Qualities0 to Qualities10; for i = 3 the text is speed 130, grip 65.
        garage.CarQualities = Enumerable.Range(0, 11).Select(i => Label("Qualities" + i, menu.GaragePanel, "speed " + (100 + 10 * i) + ", grip " + (50 + 5 * i)).gameObject).ToArray();
        garage.LeftButton = Btn("leftButton", menu.GaragePanel);
        garage.RightButton = Btn("rightButton", menu.GaragePanel);
        garage.GoButton = Btn("goButton", menu.GaragePanel);
        // Named PurchaseFunction 1 to PurchaseFunction 10 with a space, the form Player.Click
        // builds from a method name and a number.
        garage.PurchaseButtons = Texts("PurchaseFunction {0}", 10).Select(n => Btn(n, menu.GaragePanel)).ToArray();
        garage.NotEnoughPrice = menu.notEnoughPricePanel;
        garage.Garage = menu.GaragePanel;
        garage.ModePanel = menu.ModePanel;
        menu.LevelSelectionPanel = Obj("LevelSelectionPanel", null, false);
        // Eleven buttons, Level1 to Level10 and FreeMode, all created not interactable.
        menu.LevelSelectionPanel.AddComponent<LevelsUpdation>().levelButtons =
            Texts("Level{0}", 10).Concat(new[] { "FreeMode" }).Select(n => Btn(n, menu.LevelSelectionPanel, false)).ToArray();
        Add<UnityAdsForAdvertisment>("Ads");
    }

    static void GP()
    {
        Add<AudioSource>("Music");
        GameManagerGP game = Add<GameManagerGP>("GameManagerGP");
        game.DirectionalLight = Obj("DirectionalLight");
        // Ten materials, Skybox1 to Skybox10, holding a name only.
        game.SkyboxMaterials = Texts("Skybox{0}", 10).Select(n => new Material(n)).ToArray();
        // Gas and Brake are active root buttons that every player car references.
        game.Gas = Btn("Gas", null);
        game.brake = Btn("Brake", null);
        game.TimerObject = Obj("Timer");
        game.TimerText = game.TimerObject.AddComponent<Text>();
        game.CoinsObject = Obj("Coins", null, false);
        game.CoinsText = game.CoinsObject.AddComponent<Text>();
        // The slider starts at value 0 and maxValue 1.
        game.HealthSlider = Add<Slider>("Health");
        game.StartPanel = Obj("StartPanel", null, false);
        game.StartMissionText = Label("ObjectiveText", game.StartPanel);
        game.objectiveTextStrings = Texts("Level {0}: reach the finish before the time runs out.", 10);
        // Ten timers of 90 seconds, one per objective text above.
        game.setTimer = Enumerable.Repeat(90f, 10).ToArray();
        // Eleven start points spaced 100 units apart along z: StartPosition1 at 0, StartPosition11
        // at 1000.
        game.StartingPositions = Texts("StartPosition{0}", 11).Select((n, i) =>
        {
            Transform start = Obj(n).transform;
            start.position = new Vector3(0, 0, 100 * i);
            return start;
        }).ToArray();
        // Ten level tracks plus FreeModeTrack, all hidden, in the same order as the level buttons
        // of the menu.
        game.Levels = Texts("Level{0}Track", 10).Concat(new[] { "FreeModeTrack" }).Select(n => Obj(n, null, false)).ToArray();
        game.LoadingPanel = Obj("LoadingPanel", null, false);

        game.GameCompletePanel = Obj("GameCompletePanel", null, false);
        PointsUpdation points = game.GameCompletePanel.AddComponent<PointsUpdation>();
        // The points and fail scripts both get the game manager by reference, not by lookup.
        points.GameManagerGPScript = game;
        points.completeTextStrings = Texts("Level {0} complete!", 10);
        points.winningText = Label("WinText", game.GameCompletePanel);
        game.GamePausedPanel = Obj("GamePausedPanel", null, false);
        LevelPauseText pause = game.GamePausedPanel.AddComponent<LevelPauseText>();
        pause.PauseTextStrings = Texts("Level {0}: paused.", 10);
        pause.pauseText = Label("PauseText", game.GamePausedPanel);
        game.GameFailPanel = Obj("GameFailPanel", null, false);
        LevelfailText fail = game.GameFailPanel.AddComponent<LevelfailText>();
        fail.GameManagerGPScript = game;
        fail.FailTextStrings = Texts("Level {0} failed.", 10);
        fail.failText = Label("FailText", game.GameFailPanel);
        // The fail panel carries the button named UnlockLevelAd.
        fail.skipLevelButton = Btn("UnlockLevelAd", game.GameFailPanel);

        game.TimeRewardRewardedVideo = Obj("ExtraTimeOffer", null, false);
        game.HealthRewardRewardedVideo = Obj("ExtraHealthOffer", null, false);
        // An active root object, so Player's show command can print its controller.
        game.rccMobileButtonsScript = Add<RCC_MobileButtons>("RCC_MobileButtons");
        game.settingsPanel = Obj("SettingsPanel", null, false);
        game.RaceDemo = Obj("RaceDemo", null, false);
        game.BrakeDemo = Obj("BrakeDemo", null, false);
        game.MovementDemo = Obj("MovementDemo", null, false);
        game.NitroDemo = Obj("NitroDemo", null, false);
        game.NitroStatusDemo = Obj("NitroStatusDemo", null, false);
        game.SettingDemo = Obj("SettingDemo", null, false);
        game.TimeDemo = Obj("TimeDemo", null, false);
        game.pauseDemo = Obj("PauseDemo", null, false);

        // These panels and particles are not fields of the game manager; only the cars reference
        // them.
        GameObject keysPanel = Obj("KeysNeededPanel", null, false);
        GameObject freeModePanel = Obj("FreeModeCompletePanel", null, false);
        GameObject[] particles = Texts("FinishParticles{0}", 10).Select(n => Obj(n, null, false)).ToArray();
        GameObject freeModeParticles = Obj("FreeModeParticles", null, false);
        // Fifteen cars, PlayerCar1 to PlayerCar15, all hidden and tagged Player, so
        // FindGameObjectWithTag returns only one the game has activated.
        game.PlayersArray = Texts("PlayerCar{0}", 15).Select(n =>
        {
            GameObject car = Obj(n, null, false);
            car.tag = "Player";
            Obj("Body", car);
            // Each car has an active Body child and a hidden Nitro child.
            Obj("Nitro", car, false);
            car.AddComponent<AudioSource>();
            PlayerManager player = car.AddComponent<PlayerManager>();
            player.GameManagerGPScript = game;
            // All cars share the same fail panel, health slider, complete panels and particle
            // objects.
            player.GameOverPanel = game.GameFailPanel;
            player.GameOverPanelKeys = keysPanel;
            player.Race = game.Gas;
            player.Brake = game.brake;
            player.HealthSlider = game.HealthSlider;
            player.GameCompletePanel = game.GameCompletePanel;
            player.CompletePArticles = particles;
            player.FreeModeParticles = freeModeParticles;
            player.GameCompletePanelSecond = freeModePanel;
            return car;
        }).ToArray();
        // The GP scene builds its own Ads object, as the menu does.
        Add<UnityAdsForAdvertisment>("Ads");
    }
}
