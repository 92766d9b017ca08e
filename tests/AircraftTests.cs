using System.Linq;
using UnityEngine;
using Xunit;

public class AircraftTests : Hosted
{
    public AircraftTests() { Master.Replay = Master.Paused = false; Scenes.Register(); }

    [Theory]
    [InlineData("Aircraft_A10", 0f, 60f, 1f)]
    [InlineData("Aircraft_A10", 40f, 52f, 1.3f)]
    [InlineData("Aircraft_EF", 12.5f, 76f, 1.1f)]
    [InlineData("Aircraft_F22", 5f, 78f, 1.05f)]
    [InlineData("Aircraft_M29", 20f, 74f, 1.2f)]
    [InlineData("Aircraft_SU47", 33f, 72f, 1.3f)]
    [InlineData("Aircraft_TORNADO", 10f, 70f, 1.05f)]
    public void FlapBandsSetStallSpeedAndDrag(string type, float flaps, float stall, float drag)
    {
        Scenes.AircraftType = type;
        var plane = MissionTests.Load("Level3_Mission02").ActiveAircraft;
        plane.SetFlaps(flaps);
        Assert.Equal(flaps, plane.Flaps);
        Assert.Equal(stall, plane.StallSpeed);
        Assert.Equal(drag * plane.MaxPower / (plane.MaxSpeed * plane.MaxSpeed), plane.CoefficienteAerodinamica, 5);
    }

    [Fact]
    public void TornadoSweepsItsWingsOverFixedSteps()
    {
        Scenes.AircraftType = "Aircraft_TORNADO";
        var plane = (Aircraft_TORNADO)MissionTests.Load("Level3_Mission02").ActiveAircraft;
        plane.Shadow_TOR_b = new Material();
        Master.Paused = true;
        plane.AnimWingsDown();
        Assert.Equal(eGearState.UP, plane.WingsState);
        Master.Paused = false;
        plane.AnimWingsDown();
        Assert.True(plane.goAudioFlaps.GetComponent<AudioSource>().enabled);
        Assert.Same(plane.Shadow_TOR_b, Level.ActiveLevel.Shadow.GetComponent<Projector>().material);
        Engine.Run(2.4f);
        Assert.Equal(-24f, plane.WingsAngle, 0);
        Engine.Run(2.6f);
        Assert.Equal((eGearState.DOWN, -48f, true), (plane.WingsState, plane.WingsAngle, plane.AileronRudder));
        plane.SetFlaps(15f);
        Assert.Equal(66f, plane.StallSpeed);
        plane.AnimWingsUp();
        Engine.Run(5f);
        Assert.Equal((eGearState.UP, 0f, false), (plane.WingsState, plane.WingsAngle, plane.AileronRudder));
        Assert.Equal(1.1f * 1.2f * plane.MaxPower / (plane.MaxSpeed * plane.MaxSpeed), plane.CoefficienteAerodinamica, 5);
    }

    [Fact]
    public void CrashEndsTheFlight()
    {
        MissionTests.Load("Level3_Mission02").ActiveAircraft.Collisione("ground");
        Assert.Equal(eGameState.MENU, Master.GameState);
    }

    static ExplosionRandomTime Volcano(Vector3 at)
    {
        MissionTests.Load("Level3_Mission02");
        var go = new GameObject("Volcano");
        go.SetActive(false);
        go.transform.position = at;
        var volcano = go.AddComponent<ExplosionRandomTime>();
        new GameObject("smoke").AddComponent<ParticleEmitter>().transform.parent = go.transform;
        volcano.MinElapsed = volcano.MaxElapsed = 2f;
        go.SetActive(true);
        Engine.Frame();
        return volcano;
    }

    [Fact]
    public void EruptionsRecurAndCrashAnAircraftWithin500()
    {
        var volcano = Volcano(Level.ActiveLevel.ActiveAircraft.transform.position + Vector3.right * 600);
        Assert.Contains(volcano.gameObject, Level.ActiveLevel.ReplayObjectList);
        Engine.Run(4.1f);
        Assert.Equal(2, volcano.GetComponentInChildren<ParticleEmitter>().bursts);
        Assert.Equal(eGameState.PLAYING, Master.GameState);
        Assert.Equal(2, Level.ActiveLevel.ReplayFrames.Count(f => f.ObjectFrames.Values.Any(o => o.Events == "explosion")));
        volcano.transform.position -= Vector3.right * 200;
        Engine.Run(2f);
        Assert.Equal(eGameState.MENU, Master.GameState);
    }

    [Fact]
    public void AshDrainsTheFuelAfterFailureTimeNearTheVolcano()
    {
        var volcano = Volcano(Level.ActiveLevel.ActiveAircraft.transform.position + Vector3.right * 2900);
        volcano.MinElapsed = volcano.MaxElapsed = 100f;
        volcano.CancelInvoke();
        Engine.Run(19.8f);
        Assert.Equal(6000f, Level.ActiveLevel.ActiveAircraft.FuelLeft);
        Engine.Run(0.4f);
        Assert.Equal(-1f, Level.ActiveLevel.ActiveAircraft.FuelLeft);
        Assert.Equal(-1f / 6000f, Level.ActiveLevel.Gui.GetComponentInChildren<UISlider>().value, 5);
        Assert.Equal(eGameState.PLAYING, Master.GameState);
    }

    [Fact]
    public void SpeedEffectGrowsWithSpeedWhilePlaying()
    {
        var level = MissionTests.Load("Level3_Mission02");
        var effect = new GameObject("speed").AddComponent<ParticleSystem>().gameObject.AddComponent<SpeedEffect>();
        for (int i = 0; i < 5; i++) { level.ActiveAircraft.transform.position += Vector3.forward * 5; Engine.Frame(); }
        var particles = effect.GetComponent<ParticleSystem>();
        Assert.True(particles.isPlaying);
        Assert.Equal(0.2f, particles.startColor.a, 3);
        Assert.Equal(150f, particles.startSpeed, 2);
        Master.Paused = true;
        Engine.Frame();
        Assert.False(particles.isPlaying);
        QualitySettings.SetQualityLevel(2);
        var low = new GameObject("low").AddComponent<ParticleSystem>().gameObject.AddComponent<SpeedEffect>();
        Engine.Frame();
        QualitySettings.SetQualityLevel(3);
        Assert.True(low == null);
    }

    [Fact]
    public void SwitchViewWaitsForItsMessageAndTheView()
    {
        var level = MissionTests.Load("Level3_Mission02");
        level.Steps.Clear();
        level.Steps.Add(new LevelStep_SwitchView(TextMessageEntity.CreateLocalized("msg_takeoff"), "ARP1", 2));
        level.CameraView = 2;
        level.GUIMessage.Stop();
        level.SetStep(0);
        Assert.Equal("ARP1", RW_NavigationManager.instance.Target.Label);
        level.CurrentStep.Update();
        Assert.False(level.Steps[0].Accomplished);
        level.CameraView = 1;
        Engine.Run(0.5f);
        Assert.False(level.Steps[0].Accomplished);
        level.CameraView = 2;
        Engine.Frame();
        Assert.True(level.Steps[0].Accomplished);
        Assert.Equal(eGameState.MENU, Master.GameState);
    }
}
