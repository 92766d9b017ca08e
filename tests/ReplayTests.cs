/*
 * Records a short flight and checks its replay: per-frame aircraft positions, a volcano eruption
 * event, and the controls sent as messages to the Replay object. FlownFlight adds a volcano whose
 * ExplosionRandomTime fires after one second. It then moves the aircraft 10 units along x on each
 * of 60 frames and crashes it, which brings up the replay view. Master.Replay and Paused are
 * cleared before and after each test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ReplayTests : Hosted
{
    public ReplayTests() { Master.Replay = Master.Paused = false; Scenes.Register(); }

    public override void Dispose() { Master.Replay = Master.Paused = false; base.Dispose(); }

    /// <summary>Flies a straight line past an erupting volcano, then crashes: the flight ends in the replay view.</summary>
    static (Level level, ParticleEmitter smoke, List<Vector3> path) FlownFlight()
    {
        var level = MissionTests.Load("Level3_Mission02");
        var volcano = new GameObject("Volcano");
        // Built inactive so that the timer interval and the smoke child are in place before its
        // components start.
        volcano.SetActive(false);
        volcano.transform.position = new Vector3(0, 0, 20000);
        var eruptions = volcano.AddComponent<ExplosionRandomTime>();
        eruptions.MinElapsed = eruptions.MaxElapsed = 1f;
        var smoke = new GameObject("smoke").AddComponent<ParticleEmitter>();
        smoke.transform.parent = volcano.transform;
        volcano.SetActive(true);
        var path = new List<Vector3>();
        for (int i = 0; i < 60; i++)
        {
            level.ActiveAircraft.transform.position = new Vector3(i * 10, 300, 0);
            path.Add(level.ActiveAircraft.transform.position);
            Engine.Frame();
        }
        // A ground collision ends the flight.
        level.ActiveAircraft.Collisione("ground");
        return (level, smoke, path);
    }

    [Fact]
    public void AFlownFlightReplaysItsPositionsAndEruptions()
    {
        var (level, smoke, path) = FlownFlight();
        Assert.IsType<MenuViewReplay>(MenuMaster.instance.ActiveMenuView);
        var recorded = level.ReplayFrames.Select(f => f.ObjectFrames[level.ActiveAircraft.gameObject].Position).ToList();
        // The first recording comes before the loop's first move, so the flown path matches the
        // recording from index 1.
        Assert.Equal(path, recorded.Skip(1));
        int eruptionTick = level.ReplayFrames.FindIndex(f => f.ObjectFrames.Values.Any(o => o.Events == "explosion"));
        // The eruption falls between ticks 40 and 55 of the recording, roughly one second into the
        // flight.
        Assert.InRange(eruptionTick, 40, 55);
        // The count of bursts from the live flight, so that the replay's extra burst can be told
        // apart.
        int burstsLive = smoke.bursts;
        GameObject.Find("Replay").SendMessage("Restart");
        Transform plane = level.ActiveAircraft.transform;
        Assert.Equal(recorded[0], plane.position);
        // Each replay frame puts the plane at the recorded position with the same index, and one
        // extra burst appears from the eruption tick onward.
        for (int tick = 0; tick < recorded.Count; tick++)
        {
            Engine.Frame();
            Assert.Equal(recorded[tick], plane.position);
            Assert.Equal(burstsLive + (tick >= eruptionTick ? 1 : 0), smoke.bursts);
        }
        // Running past the end leaves the plane at its last flown point and adds no more bursts.
        Engine.Run(1f);
        Assert.Equal(path[59], plane.position);
        Assert.Equal(burstsLive + 1, smoke.bursts);
    }

    [Fact]
    public void ReplayControlsPauseRestartSwitchViewAndGoBack()
    {
        var level = FlownFlight().level;
        var replay = GameObject.Find("Replay");
        replay.SendMessage("Restart");
        Engine.Run(0.2f);
        // PlayPause holds the position through 0.2 s of running, and a second PlayPause moves it
        // again on the next frame.
        replay.SendMessage("PlayPause");
        Vector3 paused = level.ActiveAircraft.transform.position;
        Engine.Run(0.2f);
        Assert.Equal(paused, level.ActiveAircraft.transform.position);
        replay.SendMessage("PlayPause");
        Engine.Frame();
        Assert.NotEqual(paused, level.ActiveAircraft.transform.position);
        // Restart snaps to frame 0 at once, without waiting for a frame.
        replay.SendMessage("Restart");
        Assert.Equal(level.ReplayFrames[0].ObjectFrames[level.ActiveAircraft.gameObject].Position, level.ActiveAircraft.transform.position);
        replay.SendMessage("View");
        // View messages cycle the camera: two give 2 and a third wraps to 0.
        replay.SendMessage("View");
        Assert.Equal(2, level.CameraView);
        replay.SendMessage("View");
        Assert.Equal(0, level.CameraView);
        // Back loads the menu, turns replay off and leaves the game in MENU.
        replay.SendMessage("Back");
        Engine.Frame();
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.False(Master.Replay);
        Assert.Equal(eGameState.MENU, Master.GameState);
    }
}
