/*
 * Flies every Level_Mission subclass in the game assembly through a scripted flight, then checks
 * individual mission rules: wingman start and waypoints, failures, fuel, fog and night overrides,
 * altitude ceilings, timeouts and landings. Load opens a mission scene and advances one frame
 * before reading Level.ActiveLevel. FlyToTheEnd then moves the player's aircraft each frame to
 * whatever the current step asks for. Master flags, Level.ActiveLevel and the scene singletons are
 * static and outlive a test, so the constructor resets them before each test. ReplayTests reuses
 * Load.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : Hosted
{
    /// <summary>
    /// Replay and Paused are static and carry over between tests, so they are cleared here before
    /// any scene loads.
    /// </summary>
    public MissionTests() { Master.Replay = Master.Paused = false; Scenes.AircraftType = "Aircraft_EF"; Scenes.Register(); }

    /// <summary>
    /// The single frame after LoadScene is what lets Level.ActiveLevel refer to the newly loaded
    /// mission; MissionIsFlownToItsWin checks that its type name matches.
    /// </summary>
    internal static Level Load(string mission) { Engine.LoadScene(mission); Engine.Frame(); return Level.ActiveLevel; }

    /// <summary>
    /// Looked up on every use, because each Load replaces the active level and its aircraft.
    /// </summary>
    static Transform Plane => Level.ActiveLevel.ActiveAircraft.transform;
    /// <summary>
    /// Found by name on every use, so it returns null once the wingman object is destroyed or
    /// inactive.
    /// </summary>
    static GameObject F182 => GameObject.Find("F182");

    /// <summary>
    /// Yields one name per Level_Mission subclass, so the theory runs once per mission;
    /// IsSubclassOf also accepts deeper descendants.
    /// </summary>
    public static IEnumerable<object[]> Missions() =>
        typeof(Level_Mission).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Level_Mission))).Select(t => new object[] { t.Name });

    /// <summary>Moves the aircraft to what the current step asks for, frame by frame, until the flight ends.</summary>
    internal static void FlyToTheEnd(Level level, int frames = 3000)
    {
        // origin holds the aircraft position at the moment the current step began, so take-off and
        // fly-under targets are measured from there.
        LevelStep last = null;
        Vector3 origin = Vector3.zero;
        // The loop ends early once the game leaves PLAYING, which is how a won or lost mission
        // stops it; frames caps missions that never finish.
        for (int i = 0; i < frames && Master.GameState == eGameState.PLAYING; i++)
        {
            LevelStep step = level.CurrentStep;
            // Steps are compared by reference, so only a new step object resets origin.
            if (step != last) { last = step; origin = Plane.position; }
            // A take-off is met by jumping 10 units past the step's Distance along x at altitude
            // 100; with Distance 500 and a start at x 0, the plane goes to x 510.
            if (step is LevelStep_TakeOff) Plane.position = new Vector3(origin.x + step.Distance + 10, 100, origin.z);
            else if (step is LevelStep_FlyUnder) Plane.position = new Vector3(origin.x, 100, origin.z);
            else if (step.TargetGO != null) Plane.position = step.TargetGO.transform.position + Vector3.up * 50;
            // Follow steps end by message rather than by flying. Level1_Mission06 gets "failure"
            // instead of "FollowCompleted", which TheFuelLeakBriefsTheLandingThatFollows shows
            // moves it on to landing.
            if (step is LevelStep_Follow) level.SendMessage(level.GetType().Name == "Level1_Mission06" ? "failure" : "FollowCompleted");
            Engine.Frame();
        }
    }

    [Theory, MemberData(nameof(Missions))]
    public void MissionIsFlownToItsWin(string mission)
    {
        var level = Load(mission);
        Assert.Equal(mission, level.GetType().Name);
        Assert.True(level.Steps.Count >= 3);
        FlyToTheEnd(level);
        // A win needs every step accomplished, the game back in MENU and the navigation target
        // cleared.
        Assert.All(level.Steps, s => Assert.True(s.Accomplished));
        Assert.Equal(eGameState.MENU, Master.GameState);
        Assert.Null(RW_NavigationManager.instance.Target);
    }

    /// <summary>
    /// Puts the wingman's waypoints 100, 200, 300 and so on along +z from its current position, so
    /// it reaches its last waypoint within seconds.
    /// </summary>
    static void ShortenWingmanPath()
    {
        foreach (var (w, i) in F182.GetComponent<TrajectoryControllerAircraft>().Waypoints.Select((w, i) => (w, i)))
            w.Position = F182.transform.position + new Vector3(0, 0, 100 * (i + 1));
    }

    [Fact]
    public void WingmanIsPlacedStartedAndCallsTheMissionFromItsWaypoints()
    {
        var level = Load("Level1_Mission06");
        Assert.Equal(new Vector3(1287f, 156.7f, 14959f), F182.transform.position);
        Assert.Equal(180f, F182.transform.eulerAngles.y, 2);
        // The afterburner is absent at 5.8 s and present at 6.2 s, which brackets the wingman's
        // start at about six seconds.
        Engine.Run(5.8f);
        Assert.False(GameObject.Find("Afterburner"));
        Engine.Run(0.4f);
        Assert.True(GameObject.Find("Afterburner"));
        // Placing the player near the wingman's spawn switches the level to Follow within one
        // frame.
        Plane.position = new Vector3(1287f, 100f, 14000f);
        Engine.Frame();
        Assert.IsType<LevelStep_Follow>(level.CurrentStep);
        ShortenWingmanPath();
        // On the shortened path, the wingman's last waypoint moves the level to Landing. FuelLeft
        // is then -1, and the slider shows FuelLeft divided by 6000.
        Engine.Run(20f);
        Assert.IsType<LevelStep_Landing>(level.CurrentStep);
        Assert.Equal(-1f, level.ActiveAircraft.FuelLeft);
        Assert.Equal(-1f / 6000f, level.Gui.GetComponentInChildren<UISlider>().value, 5);
    }

    [Fact]
    public void TheFuelLeakBriefsTheLandingThatFollows()
    {
        var level = Load("Level1_Mission06");
        level.SetStep(1);
        // From step 1, "failure" reroutes the level to landing; a few frames of forward motion let
        // the step change and the briefing label update.
        level.SendMessage("failure");
        for (int i = 0; i < 3; i++) { Plane.position += Vector3.forward * 10; Engine.Frame(); }
        Assert.IsType<LevelStep_Landing>(level.CurrentStep);
        Assert.Equal("Fuel leak! Land as soon as you can.", level.GUIMessage.GetComponent<UILabel>().text);
    }

    [Fact]
    public void AWaypointStartsNoStepAfterTheFlightHasEnded()
    {
        var level = Load("Level3_Mission05");
        level.SetStep(1);
        // The flight is ended before the wingman reaches its waypoints. Nine seconds later the
        // level is still on Follow, so a late waypoint does not advance it.
        level.GameOver();
        ShortenWingmanPath();
        Engine.Run(9f);
        Assert.IsType<LevelStep_Follow>(level.CurrentStep);
    }

    [Fact]
    public void CarrierWingmanLaunchesAndItsLastWaypointEndsTheFollow()
    {
        var level = Load("Level2_Mission01");
        // The wingman starts parented to the carrier and rides it until launch; by 6.1 s it is
        // detached and flying at speed 100.
        Assert.Same(GameObject.Find("Carrier").transform, F182.transform.parent);
        Assert.Equal(new Vector3(15.61f, 22.47f, 30070f), F182.transform.position);
        Engine.Run(6.1f);
        Assert.Null(F182.transform.parent);
        Assert.Equal(100f, F182.GetComponent<TrajectoryControllerAircraft>().Speed);
        level.SendMessage("FollowCompleted");
        // The level is still on TakeOffCarrier after FollowCompleted, so that message does not
        // skip the take-off.
        Assert.IsType<LevelStep_TakeOffCarrier>(level.CurrentStep);
        Plane.position += new Vector3(0, 80, 1100);
        Engine.Frame();
        ShortenWingmanPath();
        // The player is kept on the wingman until its last waypoint ends Follow, giving up after
        // 300 frames.
        for (int i = 0; i < 300 && level.CurrentStep is LevelStep_Follow; i++) { Plane.position = F182.transform.position; Engine.Frame(); }
        Assert.IsType<LevelStep_Recoinssance>(level.CurrentStep);
    }

    [Fact]
    public void StartAltitudeLowersTheCeilingOfTheFollowOnly()
    {
        var level = Load("Level2_Mission02");
        // The first StartAltitude arrives before Follow, and the Follow step's AltLimit is still 0
        // afterwards.
        level.SendMessage("StartAltitude");
        Plane.position += new Vector3(1100, 200, 0);
        Engine.Frame();
        Assert.IsType<LevelStep_Follow>(level.CurrentStep);
        Assert.Equal(0f, level.CurrentStep.AltLimit);
        Plane.position = F182.transform.position + Vector3.up * 200;
        // Sent again during Follow with the player 200 above the wingman, the message ends the
        // flight within 0.1 s.
        level.SendMessage("StartAltitude");
        Engine.Run(0.1f);
        Assert.Equal(eGameState.MENU, Master.GameState);
    }

    [Fact]
    public void InstrumentFailureStaysThroughGuiChanges()
    {
        var level = Load("Level4_Mission06");
        level.SendMessage("Failure");
        level.SendMessage("Message1");
        level.SetGUIEnabled(true);
        var panel = ControlPanelManager.instance;
        // After Failure, Message1 and re-enabling the GUI, the radar and HUD panels and the
        // RadarButton, iflols and Stall objects all stay hidden.
        Assert.False(panel.Radar.activeSelf || panel.HUD.activeSelf || panel.HUDNumbers.activeSelf || panel.HUDLevels.activeSelf);
        Assert.False(GameObject.Find("RadarButton") || GameObject.Find("iflols") || GameObject.Find("Stall"));
        Assert.Equal("RED2", RW_NavigationManager.instance.Target.Label);
        Assert.Equal(4, level.GUIMessage.Queued);
        Assert.Equal("Land on the carrier.", level.Steps[2].MessageBriefing);
    }

    [Theory]
    [InlineData("Level2_Mission06", 0.25f)]
    [InlineData("Level5_Mission03", 2500f / 6000f)]
    public void LowFuelIsSetASecondAfterStart(string mission, float fuel)
    {
        var level = Load(mission);
        Engine.Run(1.1f);
        // Run(1.1) steps just past the one-second mark. The state manager and the slider must
        // agree on the fraction, for example 2500/6000 ≈ 0.4167.
        Assert.Equal(fuel, StateManager.ActiveStateManager.FuelLeft, 4);
        Assert.Equal(fuel, level.Gui.GetComponentInChildren<UISlider>().value, 4);
    }

    [Fact]
    public void FogMissionsAndStepOverrides()
    {
        var level = Load("Level4_Mission02");
        // Level4_Mission02 sets linear fog from 0 to 3000.
        Assert.Equal((true, FogMode.Linear, 0f, 3000f), (RenderSettings.fog, RenderSettings.fogMode, RenderSettings.fogStartDistance, RenderSettings.fogEndDistance));
        level.SetStep(2);
        Assert.Equal("SUB", RW_NavigationManager.instance.Target.Label);
        // weathertime is set before the next Load so that the mission picks up night. Step 4 of
        // Level3_Mission06 then briefs with the localized msg_level3mission06_02 text.
        PlayerPrefs.SetString("weathertime", "night");
        Load("Level3_Mission06").SetStep(4);
        Assert.True(RW_WeatherSet.instance.isNight);
        Assert.Equal(Localization.Get("msg_level3mission06_02"), Level.ActiveLevel.Steps[4].MessageBriefing);
        Load("Level4_Mission01").SetStep(2);
        Assert.Equal("E767", RW_NavigationManager.instance.Target.Label);
        // One second after SetStep(2), the E767 wingman must be moving.
        Engine.Run(1f);
        Assert.True(F182.GetComponent<TrajectoryControllerAircraft>().Speed > 0);
    }

    [Fact]
    public void CeilingTimeoutLostLeaderAndLandingRules()
    {
        var level = Load("Level1_Mission05");
        // Each block loads a fresh mission and checks one rule. Here, altitude 170 on step 2 of
        // Level1_Mission05 ends the flight within one frame.
        level.SetStep(2);
        Plane.position = new Vector3(0, 170, 0);
        Engine.Frame();
        Assert.Equal(eGameState.MENU, Master.GameState);

        level = Load("Level2_Mission05");
        Assert.Same(GameObject.Find("Carrier"), level.Steps[1].TargetGO);
        level.SetStep(1);
        Plane.position = new Vector3(0, 300, 0);
        // Loitering on step 1 keeps PLAYING at 19.8 s and ends the flight by 20.2 s, which
        // brackets a limit of about 20 seconds.
        Engine.Run(19.8f);
        Assert.Equal(eGameState.PLAYING, Master.GameState);
        Engine.Run(0.4f);
        Assert.Equal(eGameState.MENU, Master.GameState);

        level = Load("Level2_Mission01");
        level.SetStep(1);
        // Being 3100 to the side of the leader on step 1 ends the flight within one frame.
        Plane.position = F182.transform.position + Vector3.right * 3100;
        Engine.Frame();
        Assert.Equal(eGameState.MENU, Master.GameState);

        level = Load("Level2_Mission04");
        level.SetStep(2);
        Vector3 jp1 = GameObject.Find("JP1").transform.position;
        Plane.position = jp1 + Vector3.right * 300;
        Engine.Run(0.5f);
        // After waiting 300 to the side of JP1, the plane creeps along it one unit per frame. Step
        // 2 is not done after these 20 frames but is done two frames later.
        for (int i = 0; i < 20; i++) { Plane.position = jp1 + Vector3.forward * i; Engine.Frame(); }
        Assert.False(level.Steps[2].Accomplished);
        Engine.Frame(); Engine.Frame();
        Assert.True(level.Steps[2].Accomplished);
    }
}
