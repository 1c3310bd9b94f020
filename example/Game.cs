// The host's part, standing in for the Unity editor's scene files and the player's hands: builds
// scene 0 (the menu) and scene 1 (the game) in code, every field wired as the editor would, runs
// frames and turns typed commands into the player's input. Art is blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Each simulated frame advances the game by this many seconds, so one second of game time is
    /// 20 frames; the wait and goto commands step time in these units.
    /// </summary>
    public const float Step = 0.05f;
    /// <summary>
    /// Every zone, the rock and both trucks are placed relative to this point, so the offsets given
    /// to Zone below are distances from where the trucks start.
    /// </summary>
    static readonly Vector3 S = new Vector3(590, 97, 32153);

    /// <summary>A number given on the command line seeds Random, so offers come out the same each run.</summary>
    public static void Main(string[] args)
    {
        // The seed must be a whole number: int.Parse throws on anything else, before any scene is
        // built.
        if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
        Start(0);
        string line;
        // The loop ends at the end of input or on a line that reads quit once surrounding spaces
        // are trimmed.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string said = Run(line);
            // Commands that report nothing, such as comments, blank lines, key and drive, print no
            // empty line.
            if (said != "") Console.WriteLine(said);
        }
    }

    public static void Start(int scene)
    {
        // The index in this array is the scene number: 0 builds the menu and 1 builds the game.
        SceneManager.builders = new Action[] { Menu, World };
        SceneManager.LoadScene(scene);
    }

    static GameObject Go(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        // Objects made under a parent get a RectTransform, as UI elements do, and root objects
        // keep a plain Transform; the tag is set at creation so trigger scripts can tell zones
        // apart.
        var g = new GameObject(name, parent == null ? new Type[0] : new[] { typeof(RectTransform) }) { tag = tag };
        // Passing false keeps the object's local position, so children placed by localPosition
        // later are relative to their parent.
        g.transform.SetParent(parent, false);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Creates a fresh object holding just this one component, which is returned so callers can
    /// wire its fields.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() => Go(name, parent, active).AddComponent<T>();

    static Text Txt(string name, Transform parent, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// Panels start hidden; the game's own scripts decide when to show them.
    /// </summary>
    static GameObject Panel(string name, Transform hud, string text)
    {
        var g = Txt(name, hud, text).gameObject;
        g.SetActive(false);
        return g;
    }

    static Button Btn(string name, Transform parent, bool active = true) => Add<Button>(name, parent, active);

    static SphereCollider Sphere(GameObject g, float radius, bool trigger)
    {
        var c = g.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// A trigger sphere at S plus the given offset, for example FuelStation at S + (40, 0, 0) with
    /// radius 5; the tag is what tells the truck's scripts which kind of zone it entered.
    /// </summary>
    static GameObject Zone(string name, string tag, float x, float z, float radius)
    {
        var g = Go(name, null, true, tag);
        g.transform.position = S + new Vector3(x, 0, z);
        Sphere(g, radius, true);
        return g;
    }

    static Image Bar(string name, Transform parent, bool flash)
    {
        var i = Add<Image>(name, parent);
        // Only the health, fuel and stop bars get a flashBar, all with opaque red.
        if (flash) i.gameObject.AddComponent<flashBar>().colorFlash = new Color(1, 0, 0, 1);
        return i;
    }

    static missFailed Banner(string name, Transform hud, string text)
    {
        // Banners start inactive, and their text is added before missFailed so the Text is already
        // present when that component is attached.
        var g = Go(name, hud, false);
        g.AddComponent<Text>().text = text;
        return g.AddComponent<missFailed>();
    }

    static void Menu()
    {
        Add<startGame>("Menu").fromMenu = 1;
    }

    static void World()
    {
        // Builds scene 1 and fills in every reference on the controller that a scene file would
        // supply.
        var gc = Add<GControler>("GameControler");
        Transform hud = Go("HUD").transform;
        gc.steer = new Texture2D { name = "wheel" };
        gc.upgradePrices = new[] { 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1200 };
        gc.plane = Go("Plane");
        gc.map = Go("Map");
        gc.tutor = Panel("Tutorial", hud, "TUTORIAL");
        gc.controlScreen = Panel("ControlScreen", hud, "CHOOSE THE CONTROLS");
        gc.startCanvas = Panel("StartCanvas", hud, "NEW GAME / LOAD");
        gc.loadGameButton = Btn("LoadButton", gc.startCanvas.transform);
        gc.mf = Banner("FailedBanner", hud, "");
        gc.cargoDamageObj = Banner("CargoBanner", hud, "CARGO DAMAGED \n PENALITY: 200");
        gc.speedingTicket = Banner("TicketBanner", hud, "SPEEDING TICKET \n PENALITY: 200");
        // The loading panel carries its own timer of 2 and is handed to the controller as a plain
        // GameObject.
        var loading = Panel("Loading", hud, "LOADING").AddComponent<loadingTimer>();
        loading.timer = 2;
        gc.loading = loading.gameObject;
        gc.missionButton = Btn("MissionButton", hud);
        gc.missText = Txt("MissionCity", gc.missionButton.transform);
        gc.distText = Txt("MissionDistance", gc.missionButton.transform);
        gc.targetArrow = Add<TargetArrow>("TargetArrow", gc.plane.transform, false);
        gc.mapButton = Btn("MapButton", hud, false).gameObject;
        gc.cityBG = Add<AudioSource>("CityMusic");
        gc.highwayBG = Add<AudioSource>("HighwayMusic");
        // Only the highway music plays when the scene opens; the city music and the siren start
        // silent.
        gc.highwayBG.Play();
        gc.speedLimit = Add<AudioSource>("Siren");
        gc.adMaster = Add<AdShow>("Ads");
        Txt("Money", hud).gameObject.AddComponent<MoneyText>();
        Go("HiddenButton", hud).AddComponent<Image>().gameObject.AddComponent<Button>().gameObject.AddComponent<hideme>();
        Btn("LinkButton", hud).gameObject.AddComponent<OpenUrl>().link = "https://example.com/more-games";
        Btn("Horn", hud).gameObject.AddComponent<AudioSource>().gameObject.AddComponent<HornButton>();

        // The job zone sits at S + (20, 0, -30) with cityId 1, the same id as Portville, the first
        // city in the list below.
        var job = Zone("JobPoint", "GetJob", 20, -30, 5).AddComponent<GetJob>();
        job.cityId = 1;
        job.gameMan = gc;
        gc.getJobObj = new[] { job.gameObject };
        Zone("FuelStation", "fuel", 40, 0, 5);
        Zone("RepairShop", "repair", -40, 0, 5);
        // CityLimit (radius 400) and CityCentre (radius 300) share one centre, so a truck driving
        // in crosses the speed-limit zone 100 units before it reaches the garage zone.
        Zone("CityLimit", "SpeedLimit", 0, -3000, 400);
        Zone("CityCentre", "garage", 0, -3000, 300);
        var rock = Go("Rock");
        rock.transform.position = S + new Vector3(-60, 0, 60);
        // The rock is a solid sphere, not a trigger, so the truck can run into it.
        Sphere(rock, 2, false);

        var ms = Add<MissionScreen>("MissionScreen", hud, false);
        ms.gameMan = gc;
        ms.chooseScreen = Go("ChooseScreen", ms.transform);
        ms.currMisScreen = Go("CurrentMission", ms.transform);
        gc.missionScreen = ms.gameObject;
        // Three offer slots, each with its own four Text fields inside ChooseScreen, named Offer0
        // to Offer2.
        var offers = Enumerable.Range(0, 3).Select(i => new TruckManager.MissionManager
        {
            nameMission = "", xpForMission = 100,
            nameMissionTEXT = Txt("Offer" + i + "Cargo", ms.chooseScreen.transform),
            moneyForMissionTEXT = Txt("Offer" + i + "Pay", ms.chooseScreen.transform),
            xpForMissionTEXT = Txt("Offer" + i + "Km", ms.chooseScreen.transform),
            cityName = Txt("Offer" + i + "City", ms.chooseScreen.transform),
        }).ToArray();
        // The garage panel starts hidden; the upgrade rows, their cost texts and the shop below
        // all live inside it.
        Transform cur = ms.currMisScreen.transform, garage = Go("Garage", hud, false).transform;
        var texts = new TruckManager.TextManager
        {
            missionText = Txt("MissionCargo", cur), moneyForMissionText = Txt("MissionPay", cur),
            xpForMissionText = Txt("MissionKm", cur), cityName = Txt("MissionTo", cur),
            levelText = Txt("Level", hud), moneyCurrentText = Txt("Cash", hud),
            countHealth = Txt("HealthCost", garage), countFuel = Txt("FuelCost", garage),
            countSpeed = Txt("SpeedCost", garage), countAccel = Txt("CapacityCost", garage),
            infoHealth = Txt("HealthInfo", garage), infoFuel = Txt("FuelInfo", garage),
            infoSpeed = Txt("SpeedInfo", garage), infoAccel = Txt("CapacityInfo", garage),
        };
        // The cargo bar sits in a CargoPanel that starts hidden, and the mission button is shared
        // with the controller.
        var images = new TruckManager.ImageContainer
        {
            healthBar = Bar("HealthBar", hud, true), fuelBar = Bar("FuelBar", hud, true), xpBar = Bar("XpBar", hud, false),
            cargoHealthBar = Bar("CargoBar", Go("CargoPanel", hud, false).transform, false), btnMiss = gc.missionButton,
        };

        gc.lightButton = Add<LightButton>("LightButton", hud);
        // One child per light state, under names LightOff, LightLow and LightHigh, in that order.
        gc.lightButton.images = new[] { "LightOff", "LightLow", "LightHigh" }.Select(n => Go(n, gc.lightButton.transform)).ToArray();
        gc.mapMaster = Add<MapMaster>("MapPanel", hud);
        // Each map mark gets its local position from the list, named Mark0 to Mark3 by index.
        gc.mapMaster.cities = new[] { new Vector3(0, 0, 0), new Vector3(120, -40, 0), new Vector3(-110, -30, 0), new Vector3(0, -150, 0) }
            .Select((p, k) => { var t = Go("Mark" + k, gc.mapMaster.transform).transform; t.localPosition = p; return t; }).ToArray();
        gc.mapMaster.playerMark = Go("PlayerMark", gc.mapMaster.transform).transform;

        // Builds one upgrade row in the garage: level and price texts, a button, and ten icon
        // images with a shared grade sprite.
        UpgradeLevel Row(string name)
        {
            var row = Add<UpgradeLevel>(name, garage);
            row.levelText = Txt(name + "Level", row.transform);
            row.priceText = Txt(name + "Price", row.transform);
            row.upgButton = Btn(name + "Button", row.transform);
            var icons = row.gameObject.AddComponent<fuckOff>();
            icons.grade = new Sprite { name = "grade" };
            icons.upgradeI = Enumerable.Range(0, 10).Select(k => Add<Image>(name + "Icon" + k, row.transform)).ToArray();
            return row;
        }
        // The four rows are passed to each truck's plp in this same order: hp, fu, sp, ac.
        gc.hp = Row("HealthRow");
        gc.fu = Row("FuelRow");
        gc.sp = Row("SpeedRow");
        gc.ac = Row("CapacityRow");

        var shop = Add<truckShopManager>("Shop", garage);
        shop.gameObject.AddComponent<Image>();
        shop.truckName = Txt("ShopName", shop.transform);
        shop.Price = Txt("ShopPrice", shop.transform);
        shop.maxSpeed = Txt("ShopSpeed", shop.transform);
        shop.Health = Txt("ShopHealth", shop.transform);
        shop.accel = Txt("ShopAccel", shop.transform);
        shop.buyButton = Btn("BuyButton", shop.transform).gameObject;
        shop.goButton = Btn("GoButton", shop.transform).gameObject;
        // The first shop truck costs 0; the stats here match the two trucks built by Truck below.
        shop.truckShop = new[]
        {
            new truckShopManager.truckId { truckName = "HAULER", Price = 0, maxSpeed = 90, Health = 100, accel = 20, truckImage = new Sprite { name = "hauler" } },
            new truckShopManager.truckId { truckName = "TITAN", Price = 1500, maxSpeed = 110, Health = 150, accel = 30, truckImage = new Sprite { name = "titan" } },
        };
        gc.trShop = shop;

        // Each tuple is (name, bigCityId, x, z); Riverton and Riverton West share bigCityId 1.
        var cities = new[] { ("Portville", 0, 0, -20), ("Riverton", 1, 2400, -800), ("Riverton West", 1, 2100, -1000), ("Hillcrest", 2, -2300, -600), ("Lakeside", 3, 0, -3000) };
        Transform[] cubes = cities.Select((c, k) =>
        {
            // Spaces are dropped from the object name, so Riverton West becomes RivertonWest;
            // cityId counts from 1, giving 1 to 5.
            var g = Zone(c.Item1.Replace(" ", ""), "missionTaker", c.Item3, c.Item4, 5);
            g.SetActive(false);
            var info = g.AddComponent<CityInfo>();
            // The displayed name is upper case, while the object name keeps its original case.
            info.cityName = c.Item1.ToUpper();
            info.cityId = k + 1;
            info.bigCityId = c.Item2;
            // startPos is recorded while the cube is still at its placed position.
            info.startPos = g.transform.position;
            return g.transform;
        }).ToArray();

        var cam = Add<RCCCarCamera>("Camera");
        cam.gameObject.AddComponent<Camera>();
        gc.trCam = cam;
        // The stop signal starts hidden and holds the fine bar as its child.
        var stop = Bar("StopSignal", hud, true);
        stop.gameObject.SetActive(false);
        var fineBar = Bar("FineBar", stop.transform, false);
        var refuel = Btn("RefuelButton", hud, false).gameObject;
        var repair = Btn("RepairButton", hud, false).gameObject;
        var gas = Add<RCCUIController>("Gas", hud).gameObject;
        var brake = Add<RCCUIController>("Brake", hud).gameObject;
        var death = Panel("DeathWindow", hud, "GAME OVER: RESCUE 500 OR REPLAY");

        // Builds one truck at S with a Rigidbody and a solid sphere of radius 3; engine torque
        // grows with id, so Hauler (id 0) gets 2000 and Titan (id 1) gets 3000.
        TruckManager Truck(int id, string name, int speed, int health, bool active)
        {
            var t = Add<TruckManager>(name, null, active);
            t.transform.position = S;
            t.gameObject.AddComponent<Rigidbody>();
            Sphere(t.gameObject, 3, false);
            t.gameObject.AddComponent<RCCCarControllerV2>().engineTorque = 2000 + 1000 * id;
            t.nameTruck = name;
            t.GameManager = gc;
            t.cam = cam.GetComponent<Camera>();
            // Each truck gets its own array of the three offers, so reassigning a slot on one
            // truck leaves the other truck's array unchanged.
            t.misManager = (TruckManager.MissionManager[])offers.Clone();
            t.misCube = cubes;
            t.textConteiner = texts;
            t.imageConteiner = images;
            t.stopSignal = stop.gameObject;
            t.fineFulles = fineBar;
            t.btnRefuels = refuel;
            t.btnRepair = repair;
            t.gas = gas;
            t.brake = brake;
            t.deathWindow = death;
            t.shop = shop;
            t.truckContainer = new TruckManager.TruckInfo
            {
                idTruck = id, startSpeed = speed, startHealth = health, startFuel = 100, xpMax = 1000,
                plp = new[] { gc.hp, gc.fu, gc.sp, gc.ac },
            };
            // Three trailers per truck, all inactive, placed 12 units behind it, each with a
            // CargoManager that reports to the controller.
            t.trailers = new[] { "BoxTrailer", "TankTrailer", "CarTrailer" }.Select(n =>
            {
                var g = Go(name + n, t.transform, false);
                g.transform.localPosition = new Vector3(0, 0, -12);
                g.AddComponent<Rigidbody>();
                Sphere(g, 3, false);
                g.AddComponent<CargoManager>().gameMan = gc;
                return g;
            }).ToArray();
            // Only light 0 starts active, matching the LightOff state listed first.
            t.lights = Enumerable.Range(0, 3).Select(k => Go(name + "Light" + k, t.transform, k == 0)).ToArray();
            return t;
        }
        // A truck's index here equals its id, which is what Truck() below relies on; only Hauler
        // starts active.
        gc.truckChanger = new[] { Truck(0, "Hauler", 90, 100, true).gameObject, Truck(1, "Titan", 110, 150, false).gameObject };

        var traffic = Add<TrafficManager>("Traffic");
        traffic.gameMan = gc;
        gc.trafficMan = traffic;
        var sphere = Add<TrafficCollider>("TrafficSphere");
        sphere.trafMan = traffic;
        sphere.gameMan = gc;
        // The traffic trigger sphere has radius 250 and is handed to the TrafficManager.
        traffic.trafficCollider = Sphere(sphere.gameObject, 250, true);
        // Four nodes form a diamond around S + (0, 0, 450).
        var nodes = new[] { (0, 300), (150, 450), (0, 600), (-150, 450) }.Select((p, k) =>
        {
            var g = Zone("Node" + k, "Node", p.Item1, p.Item2, 1);
            g.AddComponent<MeshRenderer>();
            return g.AddComponent<Waypoint>();
        }).ToArray();
        for (int k = 0; k < nodes.Length; k++)
        {
            // Each node leads to the next and comes after the previous one, modulo 4: node 0 leads
            // to node 1 and follows node 3, so cars circle one way.
            nodes[k].possibleNodes = new[] { nodes[(k + 1) % 4].transform };
            nodes[k].prev_wps = new[] { nodes[(k + 3) % 4].transform };
        }
        // Five pooled traffic cars, inactive until traffic uses them, on the TrafficCar layer,
        // each with two wheels, of which the second is the right wheel.
        traffic.carPool = Enumerable.Range(0, 5).Select(k =>
        {
            var g = Go("Car" + k, null, false, "TrafficCar");
            g.layer = LayerMask.NameToLayer("TrafficCar");
            g.AddComponent<MeshRenderer>();
            g.AddComponent<Rigidbody>();
            Sphere(g, 2, false);
            g.AddComponent<AI>();
            for (int w = 0; w < 2; w++)
            {
                var wheel = Go("Car" + k + "Wheel" + w, g.transform);
                wheel.AddComponent<MeshRenderer>();
                wheel.AddComponent<TrafficWheelRotator>().isRightWheel = w == 1;
            }
            return g;
        }).ToArray();
    }

    /// <summary>
    /// The active truck is truckChanger[idTruck]; this gives null when the scene has no controller,
    /// as in the menu.
    /// </summary>
    static GameObject Truck()
    {
        var gc = UnityEngine.Object.FindObjectOfType<GControler>();
        return gc == null ? null : gc.truckChanger[gc.idTruck];
    }

    /// <summary>
    /// An active object with the name wins over an inactive one; the result is null when no object
    /// has that name.
    /// </summary>
    static GameObject Find(string name) =>
        SceneManager.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? SceneManager.objects.FirstOrDefault(g => g.name == name);

    /// <summary>Carries out one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # return at once and run no frame.
        if (w.Length == 0 || w[0].StartsWith("#")) return "";
        GameObject target = w.Length > 1 ? Find(w[1]) : null;
        // click and goto always need a named object, while show needs one only when a name is
        // given.
        if (target == null && (w[0] == "click" || w[0] == "goto" || w[0] == "show" && w.Length > 1))
            return "no object named " + (w.Length > 1 ? w[1] : "");
        if (Truck() == null && (w[0] == "goto" || w[0] == "drive"))
            return "no truck in this scene";
        string said = "";
        switch (w[0])
        {
            // The word after the object is the method name and the next word is its one argument.
            case "click": said = Click(target, w.Length > 2 ? w[2] : "", w.Length > 3 ? w[3] : null); break;
            // Enum.Parse throws on an unknown key name; a known key is pressed before the frame
            // run below, so that frame sees it.
            case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1])); break;
            case "goto": return GoTo(target);
            // Speed is given in km/h and converted to units per second: drive 72 sets 20 along the
            // truck's facing, once only, before the frame that follows.
            case "drive": Truck().GetComponent<Rigidbody>().velocity = Truck().transform.forward * (float.Parse(w[1]) / 3.6f); break;
            case "wait":
                // The half-step margin stops float rounding in t from adding a frame: wait 1 runs
                // exactly 20 frames. This command returns without the extra frame below.
                for (float t = 0; t < float.Parse(w[1]) - Step / 2; t += Step) Frame();
                return "";
            case "show": return target == null ? ShowAll() : Show(target);
            default: return "unknown command: " + w[0];
        }
        // click, key and drive are each followed by exactly one frame.
        Frame();
        return said;
    }

    // A frame that loads a scene is followed by one more, so the new scene shows as it starts.
    static void Frame()
    {
        // A scene change is detected when the first object in the scene list is a different one
        // after the frame.
        GameObject first = SceneManager.objects.FirstOrDefault();
        SceneManager.Frame(Step);
        if (SceneManager.objects.FirstOrDefault() != first) SceneManager.Frame(Step);
    }

    static string Click(GameObject g, string method, string arg)
    {
        // SetActive belongs to GameObject, not to any MonoBehaviour, so the reflection search
        // below would never find it.
        if (method == "SetActive")
        {
            g.SetActive(bool.Parse(arg));
            return "";
        }
        // The first component with a public method of that name is the one called.
        foreach (MonoBehaviour c in g.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = c.GetType().GetMethod(method);
            if (m == null) continue;
            // int and bool parameters are parsed from the single argument, and any other parameter
            // type receives null.
            object[] args = m.GetParameters().Select(p =>
                p.ParameterType == typeof(int) ? int.Parse(arg) : p.ParameterType == typeof(bool) ? bool.Parse(arg) : (object)null).ToArray();
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { return "Exception: " + e.InnerException.Message; }
            return "";
        }
        return "no method " + method + " on " + g.name;
    }

    // The truck turns to the object and drives to it at 50 km/h, up or down to its height too, until
    // it touches it or time stops.
    static string GoTo(GameObject target)
    {
        Transform truck = Truck().transform;
        // Contact distance is the truck's sphere radius of 3 plus the target's radius, if it has a
        // sphere: 8 for the fuel station.
        float reach = 3 + (target.GetComponent<SphereCollider>()?.radius ?? 0);
        // The loop stops after 100000 frames, 5000 game seconds, or as soon as time is paused.
        for (int i = 0; i < 100000 && Time.timeScale > 0; i++)
        {
            Vector3 to = target.transform.position - truck.position;
            if (to.magnitude <= reach) break;
            // Only the horizontal part of the direction sets the heading, so the truck stays
            // upright while its velocity still climbs or drops.
            truck.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z), Vector3.up);
            // 50 km/h is about 13.9 units per second.
            truck.GetComponent<Rigidbody>().velocity = to.normalized * (50 / 3.6f);
            Frame();
            // The truck is fetched again after each frame, because the active truck may have been
            // swapped during that frame.
            truck = Truck().transform;
        }
        truck.GetComponent<Rigidbody>().velocity = Vector3.zero;
        return "truck at " + truck.position + (Time.timeScale == 0 ? ", time stopped" : "");
    }

    /// <summary>
    /// Lists the enabled Text on every active object, with line breaks shown as /, and ends with
    /// the time scale.
    /// </summary>
    static string ShowAll() =>
        string.Concat(SceneManager.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>())
            .Where(t => t != null && t.enabled).Select(t => t.gameObject.name + ": " + t.text.Replace("\n", "/") + "\n"))
        + "time scale: " + Time.timeScale;

    static string Show(GameObject g)
    {
        Vector3 at = g.transform.position, turned = g.transform.eulerAngles;
        // Position is printed only when it is not the origin, and rotation only above a hundredth
        // of a degree.
        string s = g.name + (g.activeInHierarchy ? " active" : " inactive") + (at.magnitude > 0 ? " at " + at : "") + (turned.magnitude > 0.01f ? " turned " + turned : "");
        if (g.GetComponent<Text>() is Text t) s += ", text: " + t.text.Replace("\n", "/");
        if (g.GetComponent<MeshRenderer>() is MeshRenderer r) s += r.enabled ? ", seen" : ", unseen";
        Image i = g.GetComponent<Image>();
        // A disabled image reports only that it is off; an enabled one shows its fill to three
        // decimals, its sprite name if it has one, and its colour.
        if (i != null && !i.enabled) s += ", image off";
        else if (i != null)
            s += ", fill: " + i.fillAmount.ToString("0.000") + (i.sprite != null ? ", picture: " + i.sprite.name : "") + ", colour: " + i.color;
        if (g.GetComponent<Button>() is Button b) s += ", button " + (b.enabled && b.interactable ? "on" : "off");
        if (g.GetComponent<AudioSource>() is AudioSource a) s += a.isPlaying ? ", sound playing" : ", silent";
        return s;
    }
}
