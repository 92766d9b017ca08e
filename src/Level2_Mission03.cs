/*
 * Builds a five-step mission: take off from ARP2, fly to waypoint WP1, run a Recoinssance step on
 * the CHP object, then fly to the Carrier and land on it. Each target is looked up by name with
 * GameObject.Find while Awake runs. That call returns only active objects, so a named object that
 * is missing or inactive at that moment leaves the step's TargetGO null. No step in this mission
 * sets an AltLimit.
 */
using UnityEngine;

public class Level2_Mission03 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		// The takeoff's start position and heading come from the TakeoffTag under ARP2, and ARP2
		// is also the step's own target.
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP2"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff();
		levelStep_TakeOff.TargetName = "ARP2";
		levelStep_TakeOff.TargetGO = GameObject.Find("ARP2");
		levelStep_TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
		levelStep_TakeOff.Message = TextMessageEntity.CreateLocalized("msg_takeoffairbase");
		levelStep_TakeOff.StartPosition = takeoffTag.transform.position;
		levelStep_TakeOff.StartAngle = takeoffTag.transform.eulerAngles.y;
		levelStep_TakeOff.AudioClipName = "takeoffairbase";
		levelStep_TakeOff.Distance = 1000f;
		Steps.Add(levelStep_TakeOff);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("WP1");
		levelStep_FlyTo.TargetName = "WP1";
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_level2mission03_01");
		levelStep_FlyTo.Distance = 5000f;
		levelStep_FlyTo.AudioClipName = "flynextwaypoint";
		Steps.Add(levelStep_FlyTo);
		LevelStep_Recoinssance levelStep_Recoinssance = new LevelStep_Recoinssance();
		// The Recoinssance step has an empty TargetName even though its TargetGO is CHP. Its
		// briefing and its message use the same localization key.
		levelStep_Recoinssance.TargetName = string.Empty;
		levelStep_Recoinssance.TargetGO = GameObject.Find("CHP");
		levelStep_Recoinssance.Distance = 1000f;
		levelStep_Recoinssance.MessageBriefing = Localization.Get("msg_level2mission03_02");
		levelStep_Recoinssance.Message = TextMessageEntity.CreateLocalized("msg_level2mission03_02");
		levelStep_Recoinssance.AudioClipName = "approachrecord";
		Steps.Add(levelStep_Recoinssance);
		LevelStep_FlyTo levelStep_FlyTo2 = new LevelStep_FlyTo();
		levelStep_FlyTo2.TargetGO = GameObject.Find("Carrier");
		levelStep_FlyTo2.TargetName = "CAR";
		levelStep_FlyTo2.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier");
		levelStep_FlyTo2.Distance = 3000f;
		levelStep_FlyTo2.AudioClipName = "flycarrier";
		Steps.Add(levelStep_FlyTo2);
		LevelStep_LandingCarrier levelStep_LandingCarrier = new LevelStep_LandingCarrier();
		levelStep_LandingCarrier.TargetGO = GameObject.Find("Carrier");
		levelStep_LandingCarrier.TargetName = "CAR";
		levelStep_LandingCarrier.MessageBriefing = Localization.Get("msg_landoncarrier");
		levelStep_LandingCarrier.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingCarrier.AudioClipName = "landcarrier";
		Steps.Add(levelStep_LandingCarrier);
	}
}
