/*
 * Builds a five-step mission: take off from the carrier, fly to ARP2, run a Recoinssance step at
 * ARP2, then fly to ARP1 and land there. The first step is configured through Steps[Steps.Count -
 * 1] right after its Add. The other steps are built in local variables before they are added. No
 * step sets an AltLimit.
 */
using UnityEngine;

public class Level3_Mission01 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		Steps.Add(new LevelStep_TakeOffCarrier());
		Steps[Steps.Count - 1].TargetName = "CAR";
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("Carrier");
		Steps[Steps.Count - 1].Distance = 1000f;
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff");
		Steps[Steps.Count - 1].AudioClipName = "takeoffcarrier";
		// levelStep is typed as the base LevelStep and is reused for the FlyTo and Recoinssance
		// steps. Each step is added before the variable is reassigned.
		LevelStep levelStep = new LevelStep_FlyTo();
		levelStep.TargetName = "ARP2";
		levelStep.TargetGO = GameObject.Find("ARP2");
		levelStep.Distance = 3000f;
		levelStep.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		levelStep.AudioClipName = "flytotarget";
		Steps.Add(levelStep);
		// This step and the FlyTo before it both target ARP2, with Distances of 2000 and 3000.
		levelStep = new LevelStep_Recoinssance();
		levelStep.TargetName = "ARP2";
		levelStep.TargetGO = GameObject.Find("ARP2");
		levelStep.Distance = 2000f;
		levelStep.MessageBriefing = Localization.Get("msg_level3mission01_01");
		levelStep.Message = TextMessageEntity.CreateLocalized("msg_approachrecord");
		levelStep.AudioClipName = "approachrecord";
		Steps.Add(levelStep);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("ARP1");
		levelStep_FlyTo.TargetName = "ARP1";
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytoairbase");
		levelStep_FlyTo.Distance = 5000f;
		levelStep_FlyTo.AudioClipName = "flyairbase";
		Steps.Add(levelStep_FlyTo);
		LevelStep_LandingAirbase levelStep_LandingAirbase = new LevelStep_LandingAirbase();
		levelStep_LandingAirbase.TargetGO = GameObject.Find("ARP1");
		levelStep_LandingAirbase.TargetName = "ARP1";
		levelStep_LandingAirbase.MessageBriefing = Localization.Get("msg_landonairbase");
		levelStep_LandingAirbase.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingAirbase.AudioClipName = "landairbase";
		Steps.Add(levelStep_LandingAirbase);
	}
}
