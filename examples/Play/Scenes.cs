using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The engine's part: builds each scene's objects in code, as the scene files would hold them,
/// and delivers what the physics would.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["StageSelection"] = () => Obj("StageSelection").AddComponent<StageSelection>().Loading = Common();
        Engine.scenes["VehicleSelection"] = VehicleSelection;
        Engine.scenes["LevelSelection"] = LevelSelection;
        Engine.scenes["GamePlay"] = Engine.scenes["GamePlayFree"] = GamePlay;
        Engine.scenes["ChallangeMode"] = ChallangeMode;
    }

    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    static Transform Target(string name, GameObject parent)
    {
        var g = Obj(name, parent, false, "destination");
        g.AddComponent<Collider>();
        return g.transform;
    }

    static AudioClip Clip() => new AudioClip { name = "click" };

    /// <summary>The camera with its audio source, and the inactive Loading screen.</summary>
    static GameObject Common()
    {
        var camera = Obj("Main Camera", null, true, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return Obj("Loading", null, false);
    }

    static void MainMenu()
    {
        var menu = Obj("MainMenu").AddComponent<MainMenuControler>();
        menu.Loading = Common();
        menu.audio = Clip();
        menu.Exit = Obj("Exit", null, false);
        menu.steerSelection = Obj("SteerSelection", null, false);
    }

    static void VehicleSelection()
    {
        var select = Obj("VehicleSelection").AddComponent<MyVehicleController>();
        select.loading = Common();
        select.audio = Clip();
        select.vehicle = Obj("Vehicles");
        select.vehicles = Enumerable.Range(1, 4).Select(i => Obj("Vehicle" + i, select.vehicle, i == 1)).ToArray();
        foreach (var v in select.vehicles) v.AddComponent<VehicleRotation>();
    }

    static void LevelSelection()
    {
        var levels = Obj("LevelSelection").AddComponent<LevelController>();
        levels.Loading = Common();
        levels.buttonaudio = Clip();
        levels.Levels = Obj("Levels");
        levels.HoverImgs = Enumerable.Range(1, 10).Select(i => new Sprite { name = "hover" + i }).ToArray();
        for (int i = 1; i <= 10; i++)
        {
            var button = Obj("Level" + i, levels.Levels);
            button.AddComponent<Image>().sprite = new Sprite { name = "level" };
            Obj("Lock", button);
        }
    }

    /// <summary>The inactive parking panel, holding the bar with its dialogs, next targets and passengers.</summary>
    static IncreaseSize Panel(GameObject ui, GameObject destination1, GameObject destination2)
    {
        var panel = Obj("ParkingPanel", null, false);
        var bar = Obj("ParkingBar", panel);
        bar.AddComponent<Image>().fillAmount = 0;
        var size = bar.AddComponent<IncreaseSize>();
        size.ParkingBar = bar;
        size.UI = ui;
        size.compltDialog = Obj("LevelComplete", null, false);
        size.RateUSDialog = Obj("RateUs", null, false);
        size.NextTarget = Target("NextTarget", null).gameObject;
        size.NextTarget2 = Target("NextTarget2", null).gameObject;
        size.Destination1 = destination1;
        size.Destination2 = destination2;
        size.Passengers = Enumerable.Range(1, 5).Select(i => Obj("Passenger" + i, null, false)).ToArray();
        return size;
    }

    static void GamePlay()
    {
        var game = Obj("GameController").AddComponent<GameController>();
        game.Loading = Common();
        game.UI = Obj("UI");
        game.PauseDialog = Obj("PauseDialog", null, false);
        game.steerWheel = Obj("SteerWheel", game.UI);
        game.SteerButtonL = Obj("SteerButtonL", game.UI);
        game.SteerButtonR = Obj("SteerButtonR", game.UI);
        game.SteerButtonL.AddComponent<Image>().enabled = game.SteerButtonR.AddComponent<Image>().enabled = false;
        game.StartPosition = Obj("StartPosition");
        game.ParkingPoint = Obj("ParkingPoint");
        for (int i = 1; i <= 10; i++)
        {
            var start = Obj("Start" + i, game.StartPosition).transform;
            start.position = new Vector3(i * 100, 0, 0);
            start.rotation = Quaternion.Euler(0, i * 10, 0);
            Target("Parking" + i, game.ParkingPoint).position = new Vector3(i * 100, 0, 50);
        }
        var bar = Panel(game.UI, game.ParkingPoint.transform.GetChild(5).gameObject, game.ParkingPoint.transform.GetChild(4).gameObject);
        game.rateDialog = bar.RateUSDialog;
        var fail = Obj("GameFail", null, false);
        var life = Obj("Life", game.UI).AddComponent<Text>();
        life.text = "15/15";
        game.trucks = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var truck = game.trucks[i] = Obj(i == 0 ? "china bus" : "truck" + i, null, false);
            if (i == 0) truck.AddComponent<Rigidbody>();
            Obj("Camera1", truck);
            Obj("Camera2", truck, false);
            var check = truck.AddComponent<checkTruckCollision>();
            check.GameFail = fail;
            check.life = life;
            check.parkingImg = bar.transform.parent.gameObject;
        }
        Obj("Map").AddComponent<MapCanvasController>().transform.position = new Vector3(0, 100, 0);
        Obj("Arrow").AddComponent<LookAtScript>().LookAtTarget = game.ParkingPoint;
    }

    static void ChallangeMode()
    {
        var loading = Common();
        var ui = Obj("UI");
        Obj("Parking", null, true, "parking").AddComponent<Collider>();
        Obj("Road").AddComponent<Collider>();
        var truck = Obj("china bus");
        truck.AddComponent<Rigidbody>();
        var wheels = truck.AddComponent<CheckWheelCollision>();
        wheels.FL = Obj("FL", truck).AddComponent<WheelCollider>();
        wheels.FR = Obj("FR", truck).AddComponent<WheelCollider>();
        wheels.BL = Obj("BL", truck).AddComponent<WheelCollider>();
        wheels.BR = Obj("BR", truck).AddComponent<WheelCollider>();
        Obj("ParkingMarker").AddComponent<ParkingScript>().parkingImg = Panel(ui, Obj("Destination1"), Obj("Destination2")).transform.parent.gameObject;
        var over = Obj("Dialogs").AddComponent<GameOver>();
        over.Loading = loading;
        over.audio = Clip();
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    public static T Find<T>() => UnityEngine.Object.FindObjectOfType<T>();

    public static bool Shows(string name) => GameObject.Find(name) != null;

    public static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>The names of the parent's children that are active themselves.</summary>
    public static string Active(string parent)
    {
        var t = GameObject.Find(parent).transform;
        return string.Join(" ", Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.gameObject.name));
    }

    /// <summary>What the physics would deliver: the truck entering or leaving a trigger, or a crash.</summary>
    public static void Touch(string message, string trigger = null)
    {
        var truck = Find<checkTruckCollision>().gameObject;
        truck.SendMessage(message, trigger == null ? new Collision() : GameObject.Find(trigger).GetComponent<Collider>());
    }

    /// <summary>Sets the challenge truck's four wheels on the named ground, or in the air.</summary>
    public static void Stand(string ground)
    {
        foreach (var wheel in new[] { "FL", "FR", "BL", "BR" })
            GameObject.Find(wheel).GetComponent<WheelCollider>().ground = GameObject.Find(ground)?.GetComponent<Collider>();
    }

    /// <summary>A timed destructor with one child, its fields set before it wakes, as a scene would.</summary>
    public static GameObject Timed(bool detachChildren)
    {
        var bomb = Obj("Bomb", null, false);
        Obj("Shard", bomb);
        var timer = bomb.AddComponent<TimedObjectDestructor>();
        typeof(TimedObjectDestructor).GetField("m_DetachChildren", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(timer, detachChildren);
        bomb.SetActive(true);
        return bomb;
    }
}
