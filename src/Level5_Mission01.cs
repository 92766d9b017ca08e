using UnityEngine;

/// <summary>
/// Takeoff from ARP1, fly to VLG, record it from within 2000, then fly 5000 to the carrier and
/// land.
/// </summary>
public class Level5_Mission01 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		// ARP1 must have a TakeoffTag child, because its position and heading become the takeoff
		// start pose.
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff item = new LevelStep_TakeOff
		{
			TargetName = "ARP1",
			TargetGO = GameObject.Find("ARP1"),
			MessageBriefing = Localization.Get("msg_takeoffairbase"),
			Message = TextMessageEntity.CreateLocalized("msg_takeoffairbase"),
			StartPosition = takeoffTag.transform.position,
			StartAngle = takeoffTag.transform.eulerAngles.y,
			Distance = 1000f,
			AudioClipName = "takeoffairbase"
		};
		this.Steps.Add(item);
		LevelStep_FlyTo item2 = new LevelStep_FlyTo();
		item2.TargetName = "VLG";
		item2.TargetGO = GameObject.Find("VLG");
		item2.Distance = 3000f;
		item2.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		item2.AudioClipName = "flytotarget";
		this.Steps.Add(item2);
		// Targets the same VLG object as the step before. The recording distance is 2000, smaller
		// than the 3000 used for the approach.
		LevelStep_Recoinssance item3 = new LevelStep_Recoinssance();
		item3.TargetName = "VLG";
		item3.TargetGO = GameObject.Find("VLG");
		item3.Distance = 2000f;
		item3.MessageBriefing = Localization.Get("msg_level5mission01_01");
		item3.Message = TextMessageEntity.CreateLocalized("msg_approachrecord");
		item3.AudioClipName = "approachrecord";
		this.Steps.Add(item3);
		LevelStep_FlyTo item4 = new LevelStep_FlyTo();
		item4.TargetGO = GameObject.Find("Carrier");
		item4.TargetName = "CAR";
		item4.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier");
		item4.Distance = 5000f;
		item4.AudioClipName = "flycarrier";
		this.Steps.Add(item4);
		LevelStep_LandingCarrier item5 = new LevelStep_LandingCarrier();
		item5.TargetGO = GameObject.Find("Carrier");
		item5.TargetName = "CAR";
		item5.MessageBriefing = Localization.Get("msg_landoncarrier");
		item5.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		item5.AudioClipName = "landcarrier";
		this.Steps.Add(item5);
	}
}
