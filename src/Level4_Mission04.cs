using UnityEngine;

/// <summary>
/// Carrier takeoff, fly to HAN, and land in the hangar there. The approach distance is 6000, larger
/// than in the other missions.
/// </summary>
public class Level4_Mission04 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		this.Steps.Add(new LevelStep_TakeOffCarrier());
		this.Steps[this.Steps.Count - 1].TargetName = "CAR";
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("Carrier");
		this.Steps[this.Steps.Count - 1].Distance = 1000f;
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff");
		this.Steps[this.Steps.Count - 1].AudioClipName = "takeoffcarrier";
		LevelStep_FlyTo item = new LevelStep_FlyTo();
		item.TargetName = "HAN";
		item.TargetGO = GameObject.Find("HAN");
		item.Distance = 6000f;
		item.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		item.AudioClipName = "flytotarget";
		this.Steps.Add(item);
		LevelStep_LandingHangar item2 = new LevelStep_LandingHangar();
		item2.TargetGO = GameObject.Find("HAN");
		item2.TargetName = "HAN";
		item2.MessageBriefing = Localization.Get("msg_level4mission04_01");
		// The briefing and the message use the same localisation key.
		item2.Message = TextMessageEntity.CreateLocalized("msg_level4mission04_01");
		this.Steps.Add(item2);
	}
}
