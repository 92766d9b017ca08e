/*
 * Builds a three-step mission: take off from ARP1, fly to ARP2, then land at ARP2. The takeoff's
 * start position and heading come from ARP1's TakeoffTag.
 */
using UnityEngine;

public class Level3_Mission02 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff();
		levelStep_TakeOff.TargetName = "ARP1";
		levelStep_TakeOff.TargetGO = GameObject.Find("ARP1");
		levelStep_TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
		levelStep_TakeOff.Message = TextMessageEntity.CreateLocalized("msg_level3mission02_01");
		levelStep_TakeOff.StartPosition = takeoffTag.transform.position;
		levelStep_TakeOff.StartAngle = takeoffTag.transform.eulerAngles.y;
		levelStep_TakeOff.AudioClipName = "takeoffairbase";
		levelStep_TakeOff.Distance = 1000f;
		Steps.Add(levelStep_TakeOff);
		LevelStep levelStep = new LevelStep_FlyTo();
		levelStep.TargetName = "ARP2";
		levelStep.TargetGO = GameObject.Find("ARP2");
		levelStep.Distance = 3000f;
		levelStep.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		levelStep.AudioClipName = "flytotarget";
		Steps.Add(levelStep);
		// The landing's MessageBriefing uses msg_level3mission02_02, where the other airbase
		// landings in this document use msg_landonairbase.
		LevelStep_LandingAirbase levelStep_LandingAirbase = new LevelStep_LandingAirbase();
		levelStep_LandingAirbase.TargetGO = GameObject.Find("ARP2");
		levelStep_LandingAirbase.TargetName = "ARP2";
		levelStep_LandingAirbase.MessageBriefing = Localization.Get("msg_level3mission02_02");
		levelStep_LandingAirbase.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingAirbase.AudioClipName = "landairbase";
		Steps.Add(levelStep_LandingAirbase);
	}
}
