// The scenes the example hosts: each builder creates the objects a scene of the game holds, as the
// engine would load them, and links the scripts' fields to them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>The player's aircraft class in a mission scene.</summary>
    public static string AircraftType = "Aircraft_EF";

    /// <summary>
    /// Mission turns each entry into a TargetTag object at that position. The entry names are also
    /// what mission fields and step targets are found by.
    /// </summary>
    static readonly (string name, Vector3 at)[] places =
    {
        ("ARP1", new Vector3(0, 0, 0)), ("ARP2", new Vector3(20000, 0, 0)), ("ARP3", new Vector3(-20000, 0, 10000)),
        ("Street", new Vector3(5000, 0, -5000)), ("Carrier", new Vector3(0, 0, 30000)), ("PRT", new Vector3(10000, 0, 15000)),
        ("PLT", new Vector3(-10000, 0, 20000)), ("CHP", new Vector3(15000, 0, 10000)), ("SHP", new Vector3(-5000, 0, 25000)),
        ("SUB", new Vector3(5000, 0, 35000)), ("BNK", new Vector3(25000, 0, 15000)), ("VLG", new Vector3(-15000, 0, 15000)),
        ("767", new Vector3(0, 3000, 15000)), ("WP1", new Vector3(10000, 300, 20000)), ("BRD2", new Vector3(-20000, 0, -10000)),
        ("JP1", new Vector3(-22000, 0, -12000)), ("HAN", new Vector3(8000, 0, -8000)), ("WR", new Vector3(0, 3000, 10000)),
    };

    /// <summary>The mission methods a wingman's waypoints call, in the order it reaches them.</summary>
    static readonly string[] wingmanEvents = { "Message1", "StartAltitude", "failure", "Failure", "FollowCompleted" };

    /// <summary>
    /// IsSubclassOf excludes Level_Mission itself, so only derived mission classes get scenes, each
    /// under its class name.
    /// </summary>
    public static void Register()
    {
        foreach (Type mission in typeof(Level_Mission).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Level_Mission))))
            Engine.RegisterScene(mission.Name, () => Mission(mission));
        Engine.RegisterScene("menu", Menu);
    }

    /// <summary>
    /// LoadView matches these object names, not classes, so several names can share one view class.
    /// Home is MenuMaster's default view.
    /// </summary>
    static readonly (string name, Type view)[] views =
    {
        ("Home", typeof(MenuViewCampaign)), ("Meteo", typeof(MenuViewExtra)), ("Career", typeof(MenuViewCampaign)),
        ("Store", typeof(MenuViewStore)), ("Settings", typeof(MenuViewExtra)), ("Server", typeof(MenuViewExtra)),
        ("Replay", typeof(MenuViewReplay)), ("FlightSimulator", typeof(MenuViewFlightSimulator)),
    };

    static void Menu()
    {
        Network();
        var menu = Make("Menu", null, typeof(MenuMaster));
        foreach (var (name, view) in views) Make(name, menu.transform, view);
        // Scores must come after the views, since it is found by name under FlightSimulator. It is
        // the label MenuViewFlightSimulator fills through GetComponentInChildren.
        Make("Scores", GameObject.Find("FlightSimulator").transform, typeof(UILabel));
        Make("MenuInfoBox", null, typeof(UILabel), typeof(MenuInfoBox));
        Make("UIPopup", null, typeof(UILabel), typeof(UIPopup));
        Make("SocialStartup", null, typeof(SocialStartup));
        // The Find guard makes this object only once, even when the menu is loaded again.
        if (GameObject.Find("Reminders") == null) Make("Reminders", null, typeof(LocalNotificationsScript));
    }

    /// <summary>The remote control, kept across scenes once made.</summary>
    static void Network()
    {
        if (GameObject.Find("Network") == null) Make("Network", null, typeof(RNetworkManager), typeof(LANBroadcastService), typeof(NetworkMain));
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    static void Mission(Type missionType)
    {
        Network();
        Make("Main Camera", null, typeof(Camera));
        Make("Weather", null, typeof(RW_WeatherSet));
        Make("Navigation", null, typeof(RW_NavigationManager));
        Make("State", null, typeof(StateManager));
        foreach (var (name, at) in places)
        {
            var place = Make(name, null, typeof(TargetTag));
            place.transform.position = at;
            // The Carrier is labelled "CAR". SUB is the only place not marked as a waypoint.
            place.GetComponent<TargetTag>().Label = name == "Carrier" ? "CAR" : name;
            place.GetComponent<TargetTag>().IsWaypoint = name != "SUB";
            // The airports and Street get a takeoff marker 1000 units back along their local z
            // axis.
            if (name.StartsWith("ARP") || name == "Street") Make("TakeoffTag", place.transform).transform.localPosition = new Vector3(0, 0, -1000);
        }

        var wingman = Make("F182", null, typeof(Aircraft2), typeof(TrajectoryControllerAircraft), typeof(TargetTag));
        wingman.transform.position = new Vector3(200, 0, -1000);
        // Level4_Mission01 and Level5_Mission03 label the wingman "E767", and every other mission
        // labels it "RED2".
        wingman.GetComponent<TargetTag>().Label = missionType.Name == "Level4_Mission01" || missionType.Name == "Level5_Mission03" ? "E767" : "RED2";
        wingman.GetComponent<TargetTag>().IsWaypoint = true;
        var burner = Make("Afterburner", wingman.transform);
        burner.SetActive(false);
        wingman.GetComponent<Aircraft2>().Afterburners = new[] { burner };
        // Keeps, in wingmanEvents order, only the names the mission type has as non-public
        // instance methods.
        var events = wingmanEvents.Where(m => missionType.GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic) != null).ToList();
        // One waypoint per kept event plus a leading one with no message, spaced 3000 apart on z.
        // For example, with Message1 and FollowCompleted kept: z 3000 (none), 6000 Message1, 9000
        // FollowCompleted.
        wingman.GetComponent<TrajectoryControllerAircraft>().Waypoints = Enumerable.Range(0, events.Count + 1).Select(i => new TrajectoryControllerAircraft.Waypoint
        {
            Position = new Vector3(0, 150, 3000 * (i + 1)),
            Message = i == 0 ? string.Empty : events[i - 1],
        }).ToArray();

        // AircraftType is looked up in Aircraft's assembly by full name. GetComponent<Aircraft>
        // then finds that component through its base class.
        var aircraft = (Aircraft)Make("Aircraft", null, typeof(Aircraft).Assembly.GetType(AircraftType)).GetComponent<Aircraft>();
        // This is 100 units short of the Carrier's z and 20 units up.
        aircraft.transform.position = new Vector3(0, 20, 29900);
        aircraft.goCarrierShip = GameObject.Find("Carrier");
        aircraft.goAudioFlaps = Make("FlapsAudio", aircraft.transform, typeof(AudioSource));
        aircraft.goRudderV = Make("RudderV", aircraft.transform);
        aircraft.goRudderVb = Make("RudderVb", aircraft.transform);
        var shadow = Make("Shadow", null, typeof(Projector));

        // LevelStep.Init finds the AudioRadio by searching Gui's children, so Radio must stay
        // under Gui.
        var gui = Make("Gui", null);
        var message = Make("Message", gui.transform, typeof(UILabel), typeof(GUIMessage));
        Make("Fuel", gui.transform, typeof(UISlider), typeof(GUIFuel));
        Make("Radio", gui.transform, typeof(AudioSource), typeof(AudioRadio));
        // Level.SetGUIEnabled toggles exactly these four panel children through
        // ControlPanelManager.instance.
        var panel = Make("ControlPanel", null).AddComponent<ControlPanelManager>();
        panel.Radar = Make("Radar", panel.transform);
        panel.HUD = Make("HUD", panel.transform);
        panel.HUDNumbers = Make("HUDNumbers", panel.transform);
        panel.HUDLevels = Make("HUDLevels", panel.transform);
        Make("RadarButton", panel.transform);
        var cockpit = Make("Cockpit", null);
        var inside = Make("cockpit", cockpit.transform);
        foreach (var part in new[] { "cockpitlight", "hud", "iflols", "radar", "Stall" }) Make(part, inside.transform);

        // A mission's own menu holds only an inactive Replay view. EndFlight later opens it
        // through LoadView("Replay").
        Make("Replay", Make("Menu", null, typeof(MenuMaster)).transform, typeof(MenuViewReplay)).SetActive(false);
        Make("UIPopup", null, typeof(UILabel), typeof(UIPopup));
        var level = (Level)Make("Level", null, missionType).GetComponent(missionType);
        Make("TakeoffTag", level.transform).transform.position = new Vector3(-3000, 0, 0);
        level.ActiveAircraft = aircraft;
        level.Gui = gui;
        // Level's own Awake reads none of these fields, but its Start reads Gui through
        // SetGUIEnabled.
        level.Cockpit = cockpit;
        level.Shadow = shadow;
        level.GUIMessage = message.GetComponent<GUIMessage>();
        // Every public GameObject field of the mission is set to the scene object with the same
        // name. For example, a field named Carrier gets the Carrier place, and a name with no
        // object gets null.
        foreach (var field in missionType.GetFields().Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(level, GameObject.Find(field.Name));
    }
}
