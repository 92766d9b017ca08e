/*
 * Builds a three-step mission: take off from ARP2, fly to the Carrier and land on it. The start
 * position and heading are taken from ARP2's TakeoffTag.
 */
using UnityEngine;

public class Level3_Mission03 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP2"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff();
		levelStep_TakeOff.TargetName = "ARP2";
		levelStep_TakeOff.TargetGO = GameObject.Find("ARP2");
		levelStep_TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
		levelStep_TakeOff.Message = TextMessageEntity.CreateLocalized("msg_level3mission03_01");
		levelStep_TakeOff.StartPosition = takeoffTag.transform.position;
		levelStep_TakeOff.StartAngle = takeoffTag.transform.eulerAngles.y;
		// This takeoff step gets no AldioClipName, unlike the takeoff steps in Level1_Mission05
		// and Level3_Mission04.
		levelStep_TakeOff.Distance = 1000f;
		Steps.Add(levelStep_TakeOff);
		LevelStep levelStep = new LevelStep_FlyTo();
		levelStep.TargetName = "CAR";
		levelStep.TargetGO = GameObject.Find("Carrier");
		levelStep.Distance = 3000f;
		levelStep.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		// This FlyTo targets the Carrier, using the generic fly-to-target message and the
		// flycarrier clip.
		levelStep.AudioClipName = "flycarrier";
		Steps.Add(levelStep);
		LevelStep_LandingCarrier levelStep_LandingCarrier = new LevelStep_LandingCarrier();
		levelStep_LandingCarrier.TargetGO = GameObject.Find("Carrier");
		levelStep_LandingCarrier.TargetName = "CAR";
		levelStep_LandingCarrier.MessageBriefing = Localization.Get("msg_landoncarrier");
		levelStep_LandingCarrier.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingCarrier.AudioClipName = "landcarrier";
		Steps.Add(levelStep_LandingCarrier);
	}
}
