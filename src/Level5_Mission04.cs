using UnityEngine;

/// <summary>
/// Carrier takeoff, fly to WP1, record the object named "767", then fly to ARP1 and land.
/// </summary>
public class Level5_Mission04 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		LevelStep_TakeOffCarrier item = new LevelStep_TakeOffCarrier
		{
			TargetName = "CAR",
			TargetGO = GameObject.Find("Carrier"),
			Distance = 1000f,
			MessageBriefing = Localization.Get("msg_takeoffcarrier"),
			Message = TextMessageEntity.CreateLocalized("msg_takeoffcarrier")
		};
		this.Steps.Add(item);
		LevelStep_FlyTo item2 = new LevelStep_FlyTo();
		item2.TargetGO = GameObject.Find("WP1");
		item2.TargetName = "WP1";
		item2.Message = TextMessageEntity.CreateLocalized("msg_level5mission04_01");
		item2.Distance = 5000f;
		item2.AudioClipName = "flynextwaypoint";
		this.Steps.Add(item2);
		LevelStep_Recoinssance item3 = new LevelStep_Recoinssance();
		// This step has no label and is located only by the object found as "767".
		item3.TargetName = string.Empty;
		item3.TargetGO = GameObject.Find("767");
		// The recording distance is 1000 here, against 2000 in the other recording missions.
		item3.Distance = 1000f;
		item3.MessageBriefing = Localization.Get("msg_level5mission04_02");
		item3.Message = TextMessageEntity.CreateLocalized("msg_level5mission04_02");
		item3.AudioClipName = "approachrecord";
		this.Steps.Add(item3);
		LevelStep_FlyTo item4 = new LevelStep_FlyTo();
		item4.TargetGO = GameObject.Find("ARP1");
		item4.TargetName = "ARP1";
		item4.MessageBriefing = Localization.Get("msg_flytoairbase");
		item4.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase");
		item4.Distance = 5000f;
		item4.AudioClipName = "flyairbase";
		this.Steps.Add(item4);
		LevelStep_LandingAirbase item5 = new LevelStep_LandingAirbase();
		item5.TargetGO = GameObject.Find("ARP1");
		item5.TargetName = "ARP1";
		item5.MessageBriefing = Localization.Get("msg_landonairbase");
		item5.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		item5.AudioClipName = "landairbase";
		this.Steps.Add(item5);
	}
}
