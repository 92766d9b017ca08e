/*
 * Builds a five-step mission: a carrier takeoff, following F182, a Recoinssance step at PLT, a
 * FlyTo to ARP1 and an airbase landing. F182 is positioned against the carrier ship's transform
 * before any step is built, and it is launched six seconds after Awake. Several steps are
 * configured through Steps[Steps.Count - 1], which refers to the step added by the Add just
 * before. FollowCompleted ends the follow step early, but only while that step is current.
 */
using UnityEngine;

public class Level2_Mission01 : Level_Mission
{
	public GameObject F182;

	protected override void Awake()
	{
		base.Awake();
		F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(ActiveAircraft.goCarrierShip.transform, new Vector3(15.61f, 22.47f, 70f), new Vector3(0f, -5f, 0f));
		Steps.Add(new LevelStep_TakeOffCarrier());
		// These lines address the new takeoff step only while no other Add sits between them and
		// its Add. Inserting a step here would send these settings to the wrong step.
		Steps[Steps.Count - 1].TargetName = "RED2";
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count - 1].Distance = 1000f;
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level2mission01_01");
		Steps[Steps.Count - 1].AudioClipName = "takeoffcarrier";
		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count - 1].TargetName = "RED2";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_followred2");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level2mission01_02");
		Steps[Steps.Count - 1].Distance = 3000f;
		Steps[Steps.Count - 1].AltLimit = 660f;
		LevelStep_Recoinssance levelStep_Recoinssance = new LevelStep_Recoinssance();
		levelStep_Recoinssance.TargetName = "PLT";
		levelStep_Recoinssance.TargetGO = GameObject.Find("PLT");
		levelStep_Recoinssance.AltLimit = 660f;
		levelStep_Recoinssance.Distance = 2000f;
		levelStep_Recoinssance.MessageBriefing = Localization.Get("msg_level2mission01_03");
		levelStep_Recoinssance.Message = TextMessageEntity.CreateLocalized("msg_approachrecord");
		levelStep_Recoinssance.AudioClipName = "approachrecord";
		Steps.Add(levelStep_Recoinssance);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("ARP1");
		levelStep_FlyTo.TargetName = "ARP1";
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase");
		levelStep_FlyTo.Distance = 5000f;
		levelStep_FlyTo.AudioClipName = "flyairbase";
		Steps.Add(levelStep_FlyTo);
		Steps.Add(new LevelStep_LandingAirbase());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("ARP1");
		Steps[Steps.Count - 1].TargetName = "ARP1";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonairbase");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		Steps[Steps.Count - 1].AudioClipName = "landairbase";
		Invoke("startF182", 6f);
	}

	/// <summary>
	/// Does nothing unless CurrentStep is a LevelStep_Follow, so a call that comes after the follow
	/// step has ended cannot complete a later step.
	/// </summary>
	private void FollowCompleted()
	{
		if (CurrentStep is LevelStep_Follow)
		{
			(CurrentStep as LevelStep_Follow).Complete();
		}
	}

	private void startF182()
	{
		// Here F182 is set going with SetLaunch(100f). Level1_Mission06 uses SetBurnsOn and
		// SetTargetSpeed instead.
		F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		F182.GetComponent<TrajectoryControllerAircraft>().SetLaunch(100f);
	}
}
