/*
 * Runs a four-step escort mission that starts airborne: close on the F182 aircraft (labelled
 * E767), follow it, fly to ARP2 and land. Reaching the follow step starts F182 toward trajectory
 * target 1 at speed 100. FollowCompleted ends that step and also gives the landing step its
 * briefing. One second after Start, set lowers the aircraft's fuel and refreshes every fuel gauge.
 */
using UnityEngine;

public class Level5_Mission03 : Level_Mission
{
	public GameObject F182;

	private LevelStep_LandingAirbase scarlnd;

	protected override void Awake()
	{
		base.Awake();
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("F182");
		levelStep_FlyTo.TargetName = "E767";
		levelStep_FlyTo.MessageBriefing = Localization.Get("msg_level5mission03_01");
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_level5mission03_01");
		levelStep_FlyTo.Distance = 3000f;
		levelStep_FlyTo.AudioClipName = "flytotarget";
		this.Steps.Add(levelStep_FlyTo);
		this.Steps.Add(new LevelStep_Follow());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("F182");
		this.Steps[this.Steps.Count - 1].TargetName = "E767";
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission03_02");
		this.Steps[this.Steps.Count - 1].Distance = 3000f;
		LevelStep_FlyTo levelStep_FlyTo2 = new LevelStep_FlyTo();
		levelStep_FlyTo2.TargetGO = GameObject.Find("ARP2");
		levelStep_FlyTo2.TargetName = "ARP2";
		levelStep_FlyTo2.Message = TextMessageEntity.CreateLocalized("msg_level5mission03_03");
		levelStep_FlyTo2.Distance = 5000f;
		levelStep_FlyTo2.AudioClipName = "flyairbase";
		this.Steps.Add(levelStep_FlyTo2);
		this.scarlnd = new LevelStep_LandingAirbase
		{
			TargetGO = GameObject.Find("ARP2"),
			TargetName = "ARP2",
			Message = TextMessageEntity.CreateLocalized("msg_clearedland"),
			AudioClipName = "landairbase"
		};
		this.Steps.Add(this.scarlnd);
	}

	protected override void Start()
	{
		base.Start();
		// set runs by name one second after Start through Invoke.
		base.Invoke("set", 1f);
	}

	private void set()
	{
		Level.ActiveLevel.ActiveAircraft.FuelLeft = 2500f;
		// State fuel is stored as a fraction of initial fuel; with an initial fuel of 5000, the
		// value 2500 gives 0.5.
		StateManager.ActiveStateManager.FuelLeft = ActiveAircraft.FuelLeft / ActiveAircraft.InitialFuel;
		// Gauges are updated immediately so they show the new fuel at once.
		GUIFuel[] gauges = base.Gui.GetComponentsInChildren<GUIFuel>();
		for (int i = 0; i < gauges.Length; i++)
		{
			gauges[i].UpdateImmediate();
		}
	}

	public override void SetStep(int StepIndex)
	{
		// Index 1 is the LevelStep_Follow, the second step added.
		if (StepIndex == 1)
		{
			this.startF182();
		}
		base.SetStep(StepIndex);
	}

	private void FollowCompleted()
	{
		if (this.CurrentStep is LevelStep_Follow)
		{
			// The landing briefing is assigned only here, before the follow step is completed.
			this.scarlnd.MessageBriefing = Localization.Get("msg_landonairbase");
			(this.CurrentStep as LevelStep_Follow).Complete();
		}
	}

	private void startF182()
	{
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(1);
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(100f);
	}
}
