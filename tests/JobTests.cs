using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>Loads a scene for a player with these saved prefs and runs its first frame.</summary>
    static void Open(string scene, params (string key, int value)[] prefs)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Time.timeScale = 1;
        Engine.Load(scene);
        Run(1);
    }

    /// <summary>Drives into the trigger and holds for a second.</summary>
    static void Park(string trigger)
    {
        Touch("OnTriggerEnter", trigger);
        Run(60);
    }

    [Fact]
    public void MainMenuExitsLinksAndSavesTheSteeringChoice()
    {
        Open("MainMenu");
        var menu = Find<MainMenuControler>();
        Assert.True(Shows("ZAds") && Screen.sleepTimeout == -1);
        Engine.keys.Add(KeyCode.Escape);
        Run(1);
        Engine.keys.Clear();
        Assert.True(Shows("Exit"));
        menu.OnNo();
        Assert.False(Shows("Exit"));
        menu.OnYes();
        Assert.True(Engine.quit);
        menu.OnRateUs();
        Assert.Equal("market://details?id=" + Application.identifier, Engine.url);
        menu.OnMoreApps();
        Assert.Equal("market://search?q=pub:" + Application.companyName, Engine.url);
        menu.OnPlayMode(3);
        Assert.True(Shows("SteerSelection"));
        menu.SelectSteer(2);
        Run(1);
        Assert.Equal(("LevelSelection", 3, 2), (Engine.scene, Pref("mode"), Pref("tilt")));
    }

    [Fact]
    public void StageSelectionSavesTheModeOrGoesBack()
    {
        Open("StageSelection");
        Find<StageSelection>().ModeSelect(2);
        Run(1);
        Assert.Equal(("VehicleSelection", 2), (Engine.scene, Pref("mode")));
        Engine.Load("StageSelection");
        Find<StageSelection>().OnBack();
        Run(1);
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void VehiclePreviewsTurnAndWrapBothWays()
    {
        Open("VehicleSelection", ("mode", 1));
        Run(59);
        Assert.Equal(30, GameObject.Find("Vehicle1").transform.rotation.eulerAngles.y, 2);
        var select = Find<MyVehicleController>();
        select.OnPrevious();
        Assert.Equal("Vehicle4", Active("Vehicles"));
        select.OnNext();
        select.OnNext();
        Assert.Equal("Vehicle2", Active("Vehicles"));
        select.OnSelect();
        Run(1);
        Assert.Equal(("LevelSelection", 1), (Engine.scene, Pref("vehicleNo")));
        Engine.Load("VehicleSelection");
        Find<MyVehicleController>().OnBack();
        Run(1);
        Assert.Equal("StageSelection", Engine.scene);
    }

    [Fact]
    public void LevelSelectionUnlocksTheFirstLevelAndPlaysOnlyUnlockedOnes()
    {
        Open("LevelSelection");
        var levels = GameObject.Find("Levels").transform;
        Assert.Equal(1, Pref("UnlockLevels"));
        Assert.False(levels.GetChild(0).GetChild(0).gameObject.activeSelf);
        Find<LevelController>().OnLevelSelect(2);
        Run(1);
        Assert.Equal("LevelSelection", Engine.scene);
        Find<LevelController>().OnLevelSelect(1);
        Assert.Equal("hover1", levels.GetChild(0).GetComponent<Image>().sprite.name);
        Run(1);
        Assert.Equal(("GamePlay", 1, 0), (Engine.scene, Pref("LevelNo"), Pref("vehicleNo")));
        Engine.Load("LevelSelection");
        Find<LevelController>().OnBack();
        Run(1);
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void GamePlayPlacesTheTruckAtItsLevelWithMapArrowAndSteerButtons()
    {
        Open("GamePlay", ("LevelNo", 3), ("tilt", 2));
        Assert.Equal(300, GameObject.Find("china bus").transform.position.x);
        Assert.Equal("Parking3", Active("ParkingPoint"));
        Assert.True(GameObject.Find("SteerButtonL").GetComponent<Image>().enabled);
        Assert.Equal(300, Find<MapCanvasController>().transform.position.x);
        Assert.Equal(80.54, Find<LookAtScript>().transform.rotation.eulerAngles.y, 2);
        Assert.True(Shows("UI"));
        Run(61);
        Assert.False(Shows("UI"));
    }

    [Fact]
    public void FreePlayOnAFirstRunStartsAtLevelOneWithTheArrowOffInMode3()
    {
        Open("StageSelection");
        Find<StageSelection>().ModeSelect(3);
        Run(1);
        Find<MyVehicleController>().OnSelect();
        Run(2);
        Assert.Equal(("GamePlayFree", 100f, "Parking1"), (Engine.scene, GameObject.Find("china bus").transform.position.x, Active("ParkingPoint")));
        Assert.False(GameObject.Find("SteerButtonL").GetComponent<Image>().enabled || Shows("Arrow"));
    }

    [Fact]
    public void InGameButtonsPauseCycleCamerasAndLoad()
    {
        Open("GamePlay");
        var game = Find<GameController>();
        game.OnPause();
        Assert.Equal((true, 0f), (Shows("PauseDialog"), Time.timeScale));
        game.Onresume();
        Assert.Equal((false, 1f), (Shows("PauseDialog"), Time.timeScale));
        foreach (var shown in new[] { "Camera2", "Camera1", "Camera1", "Camera2" })
        {
            game.ChangeCameraArrow();
            Assert.Equal(shown, Active("china bus"));
        }
        var output = new StringWriter();
        Console.SetOut(output);
        game.ButtonSound(new AudioClip { name = "horn" });
        Assert.Contains("sound horn", output.ToString());
        game.OnPause();
        game.OnRestart();
        Run(1);
        Assert.Equal(("GamePlay", 1f), (Engine.scene, Time.timeScale));
        Find<GameController>().OnRestartfree();
        Run(1);
        Assert.Equal("GamePlayFree", Engine.scene);
        Find<GameController>().OnHome();
        Run(1);
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void ParkingCompletesTheLevelUnlocksAndNextPlaysTheNextOne()
    {
        Open("GamePlay", ("LevelNo", 1), ("UnlockLevels", 1));
        Park("Parking1");
        Assert.Equal((true, false, 0f, 2), (Shows("LevelComplete"), Shows("RateUs"), Time.timeScale, Pref("UnlockLevels")));
        Find<GameController>().OnNext();
        Run(2);
        Assert.Equal("Parking2", Active("ParkingPoint"));
    }

    [Fact]
    public void LeavingTheSpotHidesAndResetsTheBar()
    {
        Open("GamePlay");
        Touch("OnTriggerEnter", "Parking1");
        Run(30);
        var bar = GameObject.Find("ParkingBar").GetComponent<Image>();
        Touch("OnTriggerExit", "Parking1");
        Assert.Equal((false, 0f), (Shows("ParkingPanel"), bar.fillAmount));
        Park("Parking1");
        Assert.True(Shows("LevelComplete"));
    }

    [Theory]
    [InlineData(4, null, "Passenger1")]
    [InlineData(6, "NextTarget2", "Passenger4 Passenger5")]
    [InlineData(10, "NextTarget", "Passenger2 Passenger3")]
    public void PassengerStopsCompleteAfterTheirWait(int level, string secondStop, string passengers)
    {
        Open("GamePlay", ("LevelNo", level), ("UnlockLevels", level));
        Park("Parking" + level);
        if (secondStop != null) Park(secondStop);
        Assert.False(Shows("LevelComplete"));
        Run(360);
        Assert.True(Shows("LevelComplete"));
        Assert.Equal(passengers, string.Join(" ", Enumerable.Range(1, 5).Select(i => "Passenger" + i).Where(Shows)));
        Find<GameController>().OnNext();
        Assert.Equal((Math.Min(level + 1, 10), Math.Min(level + 1, 10)), (Pref("UnlockLevels"), Pref("LevelNo")));
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(8, false)]
    public void RateDialogAnswered(int level, bool review)
    {
        Open("GamePlay", ("LevelNo", level));
        Park("Parking" + level);
        Assert.True(Shows("RateUs"));
        Engine.url = null;
        if (review) Find<GameController>().OnReview(); else Find<GameController>().OnNoReview();
        Assert.Equal((false, review ? "market://details?id=" + Application.identifier : null), (Shows("RateUs"), Engine.url));
    }

    [Fact]
    public void TheFifteenthCrashFailsTheLevel()
    {
        Open("GamePlay");
        var life = GameObject.Find("Life").GetComponent<Text>();
        for (int i = 0; i < 14; i++) Touch("OnCollisionEnter");
        Assert.Equal(("1/15", false), (life.text, Shows("GameFail")));
        Touch("OnCollisionEnter");
        Assert.Equal(("0/15", true, 0f), (life.text, Shows("GameFail"), Time.timeScale));
    }

    [Fact]
    public void ChallengeMarkerFollowsTheWheelsAndDialogsLoadWithTimeRunning()
    {
        Open("ChallangeMode", ("LevelNo", 1), ("UnlockLevels", 2));
        Stand("Parking");
        Run(1);
        Assert.True(Shows("ParkingPanel"));
        Stand("Road");
        Run(1);
        Assert.False(Shows("ParkingPanel"));
        GameObject.Find("BR").GetComponent<WheelCollider>().ground = GameObject.Find("Parking").GetComponent<Collider>();
        Run(1);
        Assert.False(Shows("ParkingPanel"));
        Stand("Parking");
        Run(60);
        Assert.True(Shows("LevelComplete"));
        Find<GameOver>().OnNext();
        Run(1);
        Assert.Equal(("ChallangeMode", 1f, 2), (Engine.scene, Time.timeScale, Pref("LevelNo")));
        Find<GameOver>().OnNext();
        Assert.Equal(2, Pref("LevelNo"));
        Find<GameOver>().OnHome();
        Run(1);
        Assert.Equal("LevelSelection", Engine.scene);
    }

    [Fact]
    public void TimedObjectsAreDestroyedKeepingDetachedChildren()
    {
        Open("Empty");
        Timed(false);
        Run(59);
        Assert.True(Shows("Bomb"));
        Run(2);
        Assert.False(Shows("Bomb") || Shows("Shard"));
        Timed(true);
        Run(61);
        Assert.Equal((false, true), (Shows("Bomb"), Shows("Shard")));
    }

    [Fact]
    public void TwoKeyTableAddsOnIndexingOnly()
    {
        var table = new MultiKeyDictionary<int, int, string>();
        Assert.False(table.ContainsKey(1, 2));
        Assert.Empty(table);
        table[1][2] = "x";
        Assert.True(table.ContainsKey(1, 2));
        Assert.Single(table);
    }

    [Fact]
    public void SingletonsAreMadeOnceAndKeptAcrossLoads()
    {
        Open("MainMenu");
        var ads = ZAds.Instance;
        var manager = Z.GameManager.Instance;
        manager.Create();
        Engine.Load("MainMenu");
        Assert.Same(manager, Z.GameManager.Instance);
        Assert.Same(ads, Find<ZAds>());
        Assert.True(Shows("GameManager") && Shows("ZAudioManager"));
    }
}
