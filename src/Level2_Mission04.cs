/*
 * Builds a three-step mission: take off from ARP1, fly to BRD2, then a LandingNear step at JP1
 * with a Distance of 200. The FlyTo step has its own briefing text and the largest Distance in
 * this document, 6000.
 */
using UnityEngine;

public class Level2_Mission04 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff();
		levelStep_TakeOff.TargetName = "ARP1";
		levelStep_TakeOff.TargetGO = GameObject.Find("ARP1");
		levelStep_TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
		levelStep_TakeOff.Message = TextMessageEntity.CreateLocalized("msg_takeoffairbase");
		levelStep_TakeOff.StartPosition = takeoffTag.transform.position;
		levelStep_TakeOff.StartAngle = takeoffTag.transform.eulerAngles.y;
		levelStep_TakeOff.AudioClipName = "takeoffairbase";
		levelStep_TakeOff.Distance = 1000f;
		Steps.Add(levelStep_TakeOff);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("BRD2");
		levelStep_FlyTo.TargetName = "BRD2";
		levelStep_FlyTo.MessageBriefing = Localization.Get("msg_level2mission04_01");
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_level2mission04_02");
		levelStep_FlyTo.Distance = 6000f;
		levelStep_FlyTo.AudioClipName = "flytotarget";
		Steps.Add(levelStep_FlyTo);
		// The landing target JP1 is looked up separately from BRD2, so the landing spot is a
		// different object from the fly-to target.
		LevelStep_LandingNear levelStep_LandingNear = new LevelStep_LandingNear();
		levelStep_LandingNear.TargetGO = GameObject.Find("JP1");
		levelStep_LandingNear.TargetName = "JP1";
		levelStep_LandingNear.Distance = 200f;
		levelStep_LandingNear.MessageBriefing = Localization.Get("msg_level2mission04_03");
		levelStep_LandingNear.Message = TextMessageEntity.CreateLocalized("msg_level2mission04_03");
		Steps.Add(levelStep_LandingNear);
	}
}
