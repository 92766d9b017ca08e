/*
 * Builds a three-step mission: take off from the carrier, fly to within 6000 of HAN, then land in
 * the HAN hangar. Steps[Steps.Count - 1] names the carrier step because it is set right after its
 * Add.
 */
using UnityEngine;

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
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetName = "HAN";
		levelStep_FlyTo.TargetGO = GameObject.Find("HAN");
		levelStep_FlyTo.Distance = 6000f;
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		levelStep_FlyTo.AudioClipName = "flytotarget";
		this.Steps.Add(levelStep_FlyTo);
		// The hangar landing uses one localization key for both briefing and message and sets no
		// audio clip, unlike the two steps before it.
		LevelStep_LandingHangar levelStep_LandingHangar = new LevelStep_LandingHangar();
		levelStep_LandingHangar.TargetGO = GameObject.Find("HAN");
		levelStep_LandingHangar.TargetName = "HAN";
		levelStep_LandingHangar.MessageBriefing = Localization.Get("msg_level4mission04_01");
		levelStep_LandingHangar.Message = TextMessageEntity.CreateLocalized("msg_level4mission04_01");
		this.Steps.Add(levelStep_LandingHangar);
	}
}
