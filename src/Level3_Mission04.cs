/*
 * Builds a five-step mission with the same layout as Level2_Mission03: take off from ARP1, fly to
 * WP1, run a Recoinssance step on SHP, then fly to the Carrier and land on it. Each target is
 * fetched with GameObject.Find while Awake runs. The objects named WP1, SHP and Carrier must
 * therefore be active by then, or the matching TargetGO is null.
 */
using UnityEngine;

public class Level3_Mission04 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff();
		levelStep_TakeOff.TargetName = "ARP1";
		levelStep_TakeOff.TargetGO = GameObject.Find("ARP1");
		levelStep_TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
		// The message uses the msg_takeoff key, while the briefing uses msg_takeoffairbase.
		levelStep_TakeOff.Message = TextMessageEntity.CreateLocalized("msg_takeoff");
		levelStep_TakeOff.StartPosition = takeoffTag.transform.position;
		levelStep_TakeOff.StartAngle = takeoffTag.transform.eulerAngles.y;
		levelStep_TakeOff.AudioClipName = "takeoffairbase";
		levelStep_TakeOff.Distance = 1000f;
		Steps.Add(levelStep_TakeOff);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("WP1");
		levelStep_FlyTo.TargetName = "WP1";
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_level3mission04_01");
		levelStep_FlyTo.Distance = 5000f;
		levelStep_FlyTo.AudioClipName = "flynextwaypoint";
		Steps.Add(levelStep_FlyTo);
		LevelStep_Recoinssance levelStep_Recoinssance = new LevelStep_Recoinssance();
		// The Recoinssance step has an empty TargetName, while the steps around it all carry
		// names.
		levelStep_Recoinssance.TargetName = string.Empty;
		levelStep_Recoinssance.TargetGO = GameObject.Find("SHP");
		levelStep_Recoinssance.Distance = 1000f;
		levelStep_Recoinssance.MessageBriefing = Localization.Get("msg_level3mission04_02");
		levelStep_Recoinssance.Message = TextMessageEntity.CreateLocalized("msg_level3mission04_02");
		levelStep_Recoinssance.AudioClipName = "approachrecord";
		Steps.Add(levelStep_Recoinssance);
		// The fly-to-carrier step uses a Distance of 3000. No step in this mission sets an
		// AltLimit.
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
