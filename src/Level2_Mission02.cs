/*
 * Builds a four-step mission: take off from ARP1 toward F182, follow F182, then fly to ARP2 and
 * land there. F182 is placed with SetPosition and started six seconds after Awake. StartAltitude
 * and FollowCompleted act only while the follow step is current: the first shows a message and
 * sets that step's AltLimit to 165, and the second completes it. The follow step gets no AltLimit
 * when it is built, so StartAltitude is the only place this mission sets one.
 */
using UnityEngine;

public class Level2_Mission02 : Level_Mission
{
	public GameObject F182;

	protected override void Awake()
	{
		base.Awake();
		F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(null, new Vector3(-3890.643f, 96.1f, 18914f), new Vector3(0f, 180f, 0f));
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff();
		levelStep_TakeOff.TargetName = "RED2";
		levelStep_TakeOff.TargetGO = GameObject.Find("F182");
		levelStep_TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
		levelStep_TakeOff.Message = TextMessageEntity.CreateLocalized("msg_level2mission02_01");
		levelStep_TakeOff.StartPosition = takeoffTag.transform.position;
		levelStep_TakeOff.StartAngle = takeoffTag.transform.eulerAngles.y;
		levelStep_TakeOff.Distance = 1000f;
		Steps.Add(levelStep_TakeOff);
		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("F182");
		Steps[Steps.Count - 1].TargetName = "RED2";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_followred2");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level2mission02_02");
		Steps[Steps.Count - 1].Distance = 3000f;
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

	private void StartAltitude()
	{
		if (CurrentStep is LevelStep_Follow)
		{
			// The message shows for 8 seconds. AltLimit is then changed on the same step instance
			// held in Steps, which is the step already running.
			Level.ActiveLevel.GUIMessage.DisplayMessage(Localization.Get("msg_level2mission02_03"), 8f);
			(CurrentStep as LevelStep_Follow).AltLimit = 165f;
		}
	}

	private void FollowCompleted()
	{
		if (CurrentStep is LevelStep_Follow)
		{
			(CurrentStep as LevelStep_Follow).Complete();
		}
	}

	private void startF182()
	{
		// Uses the same start sequence as Level1_Mission06: burns on, first target index 0, target
		// speed 60.
		F182.GetComponent<Aircraft2>().SetBurnsOn();
		F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		F182.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(60f);
	}
}
