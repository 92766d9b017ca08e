/*
 * Builds a five-step mission: carrier takeoff, fly to waypoint WP1, reconnoitre the 767 object,
 * fly to ARP1 and land there. Each step is configured in full before it is added, so the order of
 * the Add calls is the order of Steps.
 */
using UnityEngine;

public class Level5_Mission04 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		// The takeoff step uses the same key for briefing and message and sets no audio clip.
		LevelStep_TakeOffCarrier levelStep_TakeOffCarrier = new LevelStep_TakeOffCarrier
		{
			TargetName = "CAR",
			TargetGO = GameObject.Find("Carrier"),
			Distance = 1000f,
			MessageBriefing = Localization.Get("msg_takeoffcarrier"),
			Message = TextMessageEntity.CreateLocalized("msg_takeoffcarrier")
		};
		this.Steps.Add(levelStep_TakeOffCarrier);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("WP1");
		levelStep_FlyTo.TargetName = "WP1";
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_level5mission04_01");
		levelStep_FlyTo.Distance = 5000f;
		levelStep_FlyTo.AudioClipName = "flynextwaypoint";
		this.Steps.Add(levelStep_FlyTo);
		// Its target object is found by the name 767, with Distance 1000 and one key for both
		// briefing and message.
		LevelStep_Recoinssance levelStep_Recoinssance = new LevelStep_Recoinssance();
		levelStep_Recoinssance.TargetName = string.Empty;
		levelStep_Recoinssance.TargetGO = GameObject.Find("767");
		levelStep_Recoinssance.Distance = 1000f;
		levelStep_Recoinssance.MessageBriefing = Localization.Get("msg_level5mission04_02");
		levelStep_Recoinssance.Message = TextMessageEntity.CreateLocalized("msg_level5mission04_02");
		levelStep_Recoinssance.AudioClipName = "approachrecord";
		this.Steps.Add(levelStep_Recoinssance);
		// ARP1 is the target of both this fly-to, at Distance 5000, and the landing that follows.
		LevelStep_FlyTo levelStep_FlyTo2 = new LevelStep_FlyTo();
		levelStep_FlyTo2.TargetGO = GameObject.Find("ARP1");
		levelStep_FlyTo2.TargetName = "ARP1";
		levelStep_FlyTo2.MessageBriefing = Localization.Get("msg_flytoairbase");
		levelStep_FlyTo2.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase");
		levelStep_FlyTo2.Distance = 5000f;
		levelStep_FlyTo2.AudioClipName = "flyairbase";
		this.Steps.Add(levelStep_FlyTo2);
		LevelStep_LandingAirbase levelStep_LandingAirbase = new LevelStep_LandingAirbase();
		levelStep_LandingAirbase.TargetGO = GameObject.Find("ARP1");
		levelStep_LandingAirbase.TargetName = "ARP1";
		levelStep_LandingAirbase.MessageBriefing = Localization.Get("msg_landonairbase");
		levelStep_LandingAirbase.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingAirbase.AudioClipName = "landairbase";
		this.Steps.Add(levelStep_LandingAirbase);
	}
}
