/*
 * Sets up a five-step mission led by the F182 aircraft. It is placed relative to the carrier ship
 * at load and launched six seconds later. The player takes off, follows it under altitude limit
 * 330, reconnoitres BNK, flies to ARP1 and lands there. The takeoff and follow steps both track
 * F182 under the label RED2, and FollowCompleted ends the follow step only while it is current.
 */
using UnityEngine;

public class Level4_Mission03 : Level_Mission
{
	public GameObject F182;

	protected override void Awake()
	{
		base.Awake();
		// F182 is positioned from the carrier ship's transform with a fixed offset vector and a -5
		// rotation about y, before any step is built.
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(ActiveAircraft.goCarrierShip.transform, new Vector3(15.61f, 22.47f, 70f), new Vector3(0f, -5f, 0f));
		this.Steps.Add(new LevelStep_TakeOffCarrier());
		this.Steps[this.Steps.Count - 1].TargetName = "RED2";
		// This carrier takeoff step targets the F182 object, not the carrier.
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("F182");
		this.Steps[this.Steps.Count - 1].Distance = 1000f;
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level4mission03_01");
		this.Steps[this.Steps.Count - 1].AudioClipName = "takeoffcarrier";
		this.Steps.Add(new LevelStep_Follow());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("F182");
		this.Steps[this.Steps.Count - 1].TargetName = "RED2";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_followred2");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level4mission03_02");
		this.Steps[this.Steps.Count - 1].Distance = 3000f;
		this.Steps[this.Steps.Count - 1].AltLimit = 330f;
		LevelStep_Recoinssance levelStep_Recoinssance = new LevelStep_Recoinssance();
		levelStep_Recoinssance.TargetName = "BNK";
		levelStep_Recoinssance.TargetGO = GameObject.Find("BNK");
		levelStep_Recoinssance.Distance = 2000f;
		levelStep_Recoinssance.MessageBriefing = Localization.Get("msg_level4mission03_03");
		levelStep_Recoinssance.Message = TextMessageEntity.CreateLocalized("msg_approachrecord");
		levelStep_Recoinssance.AudioClipName = "approachrecord";
		this.Steps.Add(levelStep_Recoinssance);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("ARP1");
		levelStep_FlyTo.TargetName = "ARP1";
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase");
		levelStep_FlyTo.Distance = 5000f;
		levelStep_FlyTo.AudioClipName = "flyairbase";
		this.Steps.Add(levelStep_FlyTo);
		this.Steps.Add(new LevelStep_LandingAirbase());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("ARP1");
		this.Steps[this.Steps.Count - 1].TargetName = "ARP1";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonairbase");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		this.Steps[this.Steps.Count - 1].AudioClipName = "landairbase";
		// Invoke calls startF182 by name six seconds after Awake, so renaming the method silently
		// stops the launch.
		base.Invoke("startF182", 6f);
	}

	private void FollowCompleted()
	{
		// Does nothing unless the current step is the follow step.
		if (this.CurrentStep is LevelStep_Follow)
		{
			(this.CurrentStep as LevelStep_Follow).Complete();
		}
	}

	private void startF182()
	{
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		// Sets the launch value of 100 after trajectory target 0 is chosen, instead of a target
		// speed.
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetLaunch(100f);
	}
}
