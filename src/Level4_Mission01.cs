/*
 * Sets up a five-step escort mission: carrier takeoff, close within 3000 of the F182 object,
 * follow it, fly to ARP2 and land there. The F182 aircraft stays idle until SetStep reaches the
 * follow step, when startF182 sets it moving along its trajectory at speed 250. FollowCompleted
 * ends the follow step only while that step is current.
 */
using UnityEngine;

public class Level4_Mission01 : Level_Mission
{
	/// <summary>
	/// Must reference an object with a TrajectoryControllerAircraft component; otherwise
	/// GetComponent returns null and startF182 throws.
	/// </summary>
	public GameObject F182;

	protected override void Awake()
	{
		base.Awake();
		this.Steps.Add(new LevelStep_TakeOffCarrier());
		this.Steps[this.Steps.Count - 1].TargetName = "CAR";
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("Carrier");
		this.Steps[this.Steps.Count - 1].Distance = 1000f;
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff");
		this.Steps[this.Steps.Count - 1].AudioClipName = "takeoffcarrier";
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("F182");
		// The step tracks the object found as F182 but is labelled E767.
		levelStep_FlyTo.TargetName = "E767";
		levelStep_FlyTo.MessageBriefing = Localization.Get("msg_level4mission01_01");
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_level4mission01_01");
		levelStep_FlyTo.Distance = 3000f;
		levelStep_FlyTo.AudioClipName = "flytotarget";
		this.Steps.Add(levelStep_FlyTo);
		this.Steps.Add(new LevelStep_Follow());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("F182");
		this.Steps[this.Steps.Count - 1].TargetName = "E767";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_level4mission01_02");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level4mission01_02");
		this.Steps[this.Steps.Count - 1].Distance = 3000f;
		LevelStep_FlyTo levelStep_FlyTo2 = new LevelStep_FlyTo();
		levelStep_FlyTo2.TargetGO = GameObject.Find("ARP2");
		levelStep_FlyTo2.TargetName = "ARP2";
		levelStep_FlyTo2.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase");
		levelStep_FlyTo2.Distance = 5000f;
		levelStep_FlyTo2.AudioClipName = "flyairbase";
		this.Steps.Add(levelStep_FlyTo2);
		this.Steps.Add(new LevelStep_LandingAirbase());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("ARP2");
		this.Steps[this.Steps.Count - 1].TargetName = "ARP2";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonairbase");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		this.Steps[this.Steps.Count - 1].AudioClipName = "landairbase";
	}

	public override void SetStep(int StepIndex)
	{
		// Index 2 is the LevelStep_Follow, the third step added, so the aircraft is started before
		// base.SetStep handles that step.
		if (StepIndex == 2)
		{
			this.startF182();
		}
		base.SetStep(StepIndex);
	}

	private void FollowCompleted()
	{
		// When the current step is anything else the call does nothing, so a trigger at the wrong
		// time cannot complete another step.
		if (this.CurrentStep is LevelStep_Follow)
		{
			(this.CurrentStep as LevelStep_Follow).Complete();
		}
	}

	private void startF182()
	{
		// Chooses trajectory target 0 first and then sets speed 250 on the same controller.
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(250f);
	}
}
