// The engine's part: loads each scene, presses what a player presses, delivers what the physics
// would and runs frames, printing what the game's scripts did.
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

Register();
Engine.Load("MainMenu");
Run(1);
Say($"ZAds made {Shows("ZAds")}, sleep timeout {Screen.sleepTimeout}");
var menu = Find<MainMenuControler>();
Engine.keys.Add(KeyCode.Escape);
Run(1);
Engine.keys.Clear();
Say($"Escape held: Exit shows {Shows("Exit")}");
menu.OnNo();
Say($"No: Exit shows {Shows("Exit")}; Yes, Rate Us, More Apps, sound:");
menu.OnYes();
menu.OnRateUs();
menu.OnMoreApps();
menu.OnButtonSound();
menu.OnPlayMode(1);
Say($"play mode 1: steering choice shows {Shows("SteerSelection")}");
menu.SelectSteer(2);
Run(2);
Say($"steering 2: mode {Pref("mode")}, tilt {Pref("tilt")}, level 1 shows \"{Active("Level1")}\", level 2 \"{Active("Level2")}\"; level 2 pressed");
Find<LevelController>().OnLevelSelect(2);
Run(1);
Find<LevelController>().OnLevelSelect(1);
Run(2);
var game = Find<GameController>();
game.OnPause();
Say($"pause: dialog shows {Shows("PauseDialog")}, time scale {Time.timeScale}");
game.Onresume();
for (int i = 0; i < 3; i++)
{
    game.ChangeCameraArrow();
    Say($"resumed, camera changed: {Active("china bus")} shows");
}
game.ButtonSound(new AudioClip { name = "horn" });
Touch("OnCollisionEnter");
Say($"crash: life {Life()}, steer buttons {GameObject.Find("SteerButtonL").GetComponent<Image>().enabled}");
for (int played = 0; played < 6; played++)
{
    int level = Pref("LevelNo");
    Run(60);
    var truck = Find<checkTruckCollision>().transform;
    Say($"level {level}: {truck.gameObject.name} at {truck.position} facing {truck.rotation.eulerAngles.y}°, parking point {Active("ParkingPoint")}, "
        + $"map at {Find<MapCanvasController>().transform.position}, arrow facing {Find<LookAtScript>().transform.rotation.eulerAngles.y:0}°, UI shows {Shows("UI")}");
    Touch("OnTriggerEnter", "Parking" + level);
    Run(60);
    foreach (var next in new[] { "NextTarget", "NextTarget2" })
        if (Shows(next))
        {
            Say($"first stop: {Showing()} shows, parking point {Active("ParkingPoint")}");
            Touch("OnTriggerEnter", next);
            Run(60);
        }
    Run(400);
    Say($"parked: {Showing()} shows, time scale {Time.timeScale}, unlocked {Pref("UnlockLevels")}");
    if (level == 2) game.OnReview(); else game.OnNoReview();
    game.OnNext();
    Run(2);
    game = Find<GameController>();
}
for (int i = 0; i < 15; i++)
    Touch("OnCollisionEnter");
Say($"15 crashes: life {Life()}, fail dialog shows {Shows("GameFail")}, time scale {Time.timeScale}");
game.OnRestart();
Run(2);
Say($"restart: level {Pref("LevelNo")}, life {Life()}, time scale {Time.timeScale}");
Find<GameController>().OnRestartfree();
Run(1);
Find<GameController>().OnHome();
Run(1);

PlayerPrefs.DeleteAll();
Engine.Load("StageSelection");
Say("a new player's first run; back");
Find<StageSelection>().OnBack();
Run(1);
Engine.Load("StageSelection");
Find<StageSelection>().ModeSelect(2);
Run(61);
var vehicles = Find<MyVehicleController>();
Say($"stage 2: mode {Pref("mode")}; {Active("Vehicles")} shows, turned {GameObject.Find("Vehicle1").transform.rotation.eulerAngles.y:0}° in 1 s");
vehicles.OnPrevious();
Say($"previous: {Active("Vehicles")} shows");
vehicles.OnNext();
vehicles.OnNext();
Say($"next, next: {Active("Vehicles")} shows; back");
vehicles.OnBack();
Run(1);
Find<StageSelection>().ModeSelect(2);
Run(1);
Find<MyVehicleController>().OnNext();
Find<MyVehicleController>().OnSelect();
Run(2);
var free = Find<checkTruckCollision>().transform;
Say($"vehicle {Pref("vehicleNo")}: {free.gameObject.name} at {free.position}, parking point {Active("ParkingPoint")}, steer buttons {GameObject.Find("SteerButtonL").GetComponent<Image>().enabled}");

Engine.Load("ChallangeMode");
Stand("Road");
Run(2);
Say($"wheels on the road: marker shows {Shows("ParkingPanel")}");
Stand("Parking");
Run(60);
Say($"wheels on parking ground: marker shows {Shows("ParkingPanel")}, {Showing()} shows, time scale {Time.timeScale}");
Find<GameOver>().OnNext();
Run(1);
Say($"next: level {Pref("LevelNo")}, time scale {Time.timeScale}");
Find<GameOver>().OnRestart();
Run(1);
Find<GameOver>().OnHome();
Run(1);

Timed(false);
Timed(true);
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
Say($"GameManager kept {Shows("GameManager")}, the same {Z.GameManager.Instance == manager}, ZAds {Shows("ZAds")}, ZAudioManager {Shows("ZAudioManager")}");

static void Say(string text) => Console.WriteLine($"[{Engine.scene}] {text}");

static string Life() => GameObject.Find("Life").GetComponent<Text>().text;

static string Showing() => string.Join(" ", new[] { "LevelComplete", "RateUs", "NextTarget", "NextTarget2", "UI" }.Concat(Enumerable.Range(1, 5).Select(i => "Passenger" + i)).Where(Shows));
