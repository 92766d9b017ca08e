/*
 * Starts with a Refuel step on WR, then a FlyTo to ARP1 and a landing there, with no takeoff step.
 * One second after Start, set overwrites the player aircraft's fuel. It then passes the new level
 * to StateManager and to the fuel gauges.
 */
using UnityEngine;

public class Level2_Mission06 : Level_Mission
{
	public GameObject WR;

	protected override void Awake()
	{
		base.Awake();
		LevelStep_Refuel levelStep_Refuel = new LevelStep_Refuel();
		levelStep_Refuel.TargetName = "WR";
		levelStep_Refuel.TargetGO = WR;
		// AltLimit is set to 0 explicitly for the refuel step.
		levelStep_Refuel.AltLimit = 0f;
		levelStep_Refuel.Distance = 2500f;
		levelStep_Refuel.MessageBriefing = Localization.Get("msg_inflightrefuel");
		levelStep_Refuel.Message = TextMessageEntity.CreateLocalized("msg_inflightrefueldesc");
		levelStep_Refuel.AudioClipName = "flynextwaypoint";
		Steps.Add(levelStep_Refuel);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("ARP1");
		levelStep_FlyTo.TargetName = "ARP1";
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase");
		levelStep_FlyTo.Distance = 5000f;
		levelStep_FlyTo.AudioClipName = "flyairbase";
		Steps.Add(levelStep_FlyTo);
		LevelStep_LandingAirbase levelStep_LandingAirbase = new LevelStep_LandingAirbase();
		levelStep_LandingAirbase.TargetGO = GameObject.Find("ARP1");
		levelStep_LandingAirbase.TargetName = "ARP1";
		levelStep_LandingAirbase.MessageBriefing = Localization.Get("msg_landonairbase");
		levelStep_LandingAirbase.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingAirbase.AudioClipName = "landairbase";
		Steps.Add(levelStep_LandingAirbase);
	}

	protected override void Start()
	{
		base.Start();
		Invoke("set", 1f);
	}

	private void set()
	{
		// Setting 1500 after the one-second delay replaces any fuel value set before then. The
		// stored ratio is FuelLeft divided by InitialFuel, so an InitialFuel of 3000 would give
		// 0.5.
		Level.ActiveLevel.ActiveAircraft.FuelLeft = 1500f;
		StateManager.ActiveStateManager.FuelLeft = ActiveAircraft.FuelLeft / ActiveAircraft.InitialFuel;
		foreach (GUIFuel gauge in Gui.GetComponentsInChildren<GUIFuel>())
		{
			gauge.UpdateImmediate();
		}
	}
}
