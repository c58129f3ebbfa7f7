// The engine's part: loads each scene, presses what a player presses, delivers what the physics
// would and runs frames, printing what the game's scripts did.
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Engine.Load("MainMenu");
Run(1);
Say($"menu: ZAds made {Shows("ZAds")}, sleep timeout {Screen.sleepTimeout}");
var menu = Find<MainMenuControler>();
Engine.keys.Add(KeyCode.Escape);
Run(1);
Engine.keys.Clear();
Say($"Escape held: Exit shows {Shows("Exit")}");
menu.OnNo();
Say($"No: Exit shows {Shows("Exit")}");
menu.OnExit();
menu.OnYes();
Say($"Exit, Yes: quit {Engine.quit}");
menu.OnRateUs();
menu.OnMoreApps();
Say($"Rate Us, More Apps: last link {Engine.url ?? "none"}");
menu.OnButtonSound();
menu.OnPlayMode(1);
Say($"play mode 1: steering choice shows {Shows("SteerSelection")}");
menu.SelectSteer(2);
Run(2);
Say($"steering 2: mode {Pref("mode")}, tilt {Pref("tilt")}, unlocked {Pref("UnlockLevels")}, locks {Locks()}");
Find<LevelController>().OnLevelSelect(2);
Run(1);
Say("level 2 pressed while locked");
Find<LevelController>().OnLevelSelect(1);
Run(2);
var game = Find<GameController>();
game.OnPause();
Say($"pause: dialog shows {Shows("PauseDialog")}, time scale {Time.timeScale}");
game.Onresume();
Say($"resume: dialog shows {Shows("PauseDialog")}, time scale {Time.timeScale}");
for (int i = 0; i < 3; i++)
{
    game.ChangeCameraArrow();
    Say($"camera change: {Active("china bus")} shows");
}
game.ButtonSound(new AudioClip { name = "horn" });
Scenes.Touch("OnCollisionEnter");
Say($"crash: life {Life()}");
for (int played = 0; played < 6; played++)
{
    int level = Pref("LevelNo");
    Run(60);
    var truck = Find<checkTruckCollision>().transform;
    Say($"level {level}: {truck.gameObject.name} at {truck.position} facing {truck.rotation.eulerAngles.y}°, "
        + $"parking point {Active("ParkingPoint")}, map at {Find<MapCanvasController>().transform.position}, "
        + $"arrow facing {Find<LookAtScript>()?.transform.rotation.eulerAngles.y:0}°, steer buttons {GameObject.Find("SteerButtonL")?.GetComponent<Image>().enabled}, UI shows {Shows("UI")}");
    Scenes.Touch("OnTriggerEnter", "Parking" + level);
    Run(1);
    Say($"entered Parking{level}: bar shows {Shows("ParkingBar")}");
    Run(60);
    foreach (var next in new[] { "NextTarget", "NextTarget2" })
        if (Shows(next))
        {
            Say($"first stop: {Showing()} shows, parking point {Active("ParkingPoint")}");
            Scenes.Touch("OnTriggerEnter", next);
            Run(60);
        }
    Run(400);
    Say($"parked: {Showing()} shows, time scale {Time.timeScale}, unlocked {Pref("UnlockLevels")}");
    if (Shows("RateUs"))
    {
        if (level == 2) game.OnReview(); else game.OnNoReview();
        Say($"rate dialog answered: shows {Shows("RateUs")}, last link {Engine.url}");
    }
    game.OnNext();
    Run(2);
    game = Find<GameController>();
}
for (int i = 0; i < 15; i++)
    Scenes.Touch("OnCollisionEnter");
Say($"15 crashes: life {Life()}, fail dialog shows {Shows("GameFail")}, time scale {Time.timeScale}");
game.OnRestart();
Run(2);
Say($"restart: level {Pref("LevelNo")}, life {Life()}, time scale {Time.timeScale}");
Find<GameController>().OnRestartfree();
Run(1);
Find<GameController>().OnHome();
Run(1);
Say("home");

PlayerPrefs.DeleteAll();
Engine.Load("StageSelection");
Say("a new player's first run");
Find<StageSelection>().OnBack();
Run(1);
Say("stage selection, back");
Engine.Load("StageSelection");
Find<StageSelection>().ModeSelect(2);
Run(61);
var vehicles = Find<MyVehicleController>();
Say($"stage 2: mode {Pref("mode")}; {Active("Vehicles")} shows, turned {GameObject.Find("Vehicle1").transform.rotation.eulerAngles.y:0}° in 1 s");
vehicles.OnPrevious();
Say($"previous: {Active("Vehicles")} shows");
vehicles.OnNext();
vehicles.OnNext();
Say($"next, next: {Active("Vehicles")} shows");
vehicles.OnBack();
Run(1);
Say("back");
Find<StageSelection>().ModeSelect(2);
Run(1);
Find<MyVehicleController>().OnNext();
Find<MyVehicleController>().OnSelect();
Run(2);
var free = Find<checkTruckCollision>().transform;
Say($"vehicle {Pref("vehicleNo")}: {free.gameObject.name} at {free.position}, parking point {Active("ParkingPoint")}, steer buttons {GameObject.Find("SteerButtonL").GetComponent<Image>().enabled}");

Engine.Load("ChallangeMode");
Scenes.Stand("Road");
Run(2);
Say($"wheels on the road: marker shows {Shows("ParkingPanel")}");
Scenes.Stand("Parking");
Run(60);
Say($"wheels on parking ground: marker shows {Shows("ParkingPanel")}, {Showing()} shows, time scale {Time.timeScale}");
Find<GameOver>().OnNext();
Run(1);
Say($"next: level {Pref("LevelNo")}, time scale {Time.timeScale}");
Find<GameOver>().OnRestart();
Run(1);
Say($"restart: time scale {Time.timeScale}");
Find<GameOver>().OnHome();
Run(1);
Say("home");

Scenes.Timed(false);
Scenes.Timed(true);
Say($"two timed objects, one detaching: Bomb shows {Shows("Bomb")}");
Run(61);
Say($"after 1 s: Bomb shows {Shows("Bomb")}, a Shard shows {Shows("Shard")}");

var table = new MultiKeyDictionary<string, string, int>();
Say($"table: ContainsKey(a, b) {table.ContainsKey("a", "b")}, first keys {table.Count}");
table["a"]["b"] = 1;
Say($"table[a][b] = 1: ContainsKey(a, b) {table.ContainsKey("a", "b")}, first keys {table.Count}");

var manager = Z.GameManager.Instance;
manager.Create();
Engine.Load("MainMenu");
Run(1);
Say($"GameManager kept {Shows("GameManager")}, the same {Z.GameManager.Instance == manager}, ZAds {Shows("ZAds")}, ZAudioManager {Shows("ZAudioManager")}");

static void Run(int frames)
{
    for (int i = 0; i < frames; i++) Engine.Frame();
}

static void Say(string text) => Console.WriteLine($"[{Engine.scene}] {text}");

static T Find<T>() => UnityEngine.Object.FindObjectOfType<T>();

static bool Shows(string name) => GameObject.Find(name) != null;

static int Pref(string key) => PlayerPrefs.GetInt(key);

static string Life() => GameObject.Find("Life").GetComponent<Text>().text;

static string Showing() => string.Join(" ", new[] { "LevelComplete", "RateUs", "NextTarget", "NextTarget2", "UI" }.Concat(Enumerable.Range(1, 5).Select(i => "Passenger" + i)).Where(Shows));

static string Active(string parent)
{
    var t = GameObject.Find(parent).transform;
    return string.Join(" ", Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.gameObject.name));
}

static string Locks()
{
    var t = GameObject.Find("Levels").transform;
    return string.Concat(Enumerable.Range(0, 10).Select(i => t.GetChild(i).GetChild(0).gameObject.activeSelf ? "#" : "o"));
}
