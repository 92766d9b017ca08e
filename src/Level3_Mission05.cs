/*
 * Builds a four-step mission: a carrier takeoff toward F182, following F182 with an AltLimit of
 * 330, flying to ARP2 and landing there. F182 is launched six seconds after Awake. It is placed
 * with the same carrier-relative SetPosition values as in Level2_Mission01. FollowCompleted
 * completes the follow step only when it is CurrentStep.
 */
using UnityEngine;

public class Level3_Mission05 : Level_Mission
{
	public GameObject F182;

	protected override void Awake()
	{
		base.Awake();
		F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(ActiveAircraft.goCarrierShip.transform, new Vector3(15.61f, 22.47f, 70f), new Vector3(0f, -5f, 0f));
		Steps.Add(new LevelStep_TakeOffCarrier());
		Steps[Steps.Count - 1].TargetName = "RED2";
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count - 1].Distance = 1000f;
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level3mission05_01");
		Steps[Steps.Count - 1].AudioClipName = "takeoffcarrier";
		// The follow step's settings go through Steps[Steps.Count - 1], so they depend on this Add
		// being the last one before them.
		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count - 1].TargetName = "RED2";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_followred2");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level3mission05_02");
		Steps[Steps.Count - 1].Distance = 3000f;
		Steps[Steps.Count - 1].AltLimit = 330f;
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("ARP2");
		levelStep_FlyTo.TargetName = "ARP2";
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase");
		levelStep_FlyTo.Distance = 5000f;
		levelStep_FlyTo.AudioClipName = "flyairbase";
		Steps.Add(levelStep_FlyTo);
		Steps.Add(new LevelStep_LandingAirbase());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("ARP2");
		Steps[Steps.Count - 1].TargetName = "ARP2";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonairbase");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		Steps[Steps.Count - 1].AudioClipName = "landairbase";
		Invoke("startF182", 6f);
	}

	/// <summary>
	/// If another step is current, the call leaves that step untouched.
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
		// SetNextTarget(0) is called before SetLaunch(100f), the same order as in
		// Level2_Mission01.
		F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		F182.GetComponent<TrajectoryControllerAircraft>().SetLaunch(100f);
	}
}
