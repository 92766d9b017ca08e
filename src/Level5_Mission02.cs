/*
 * Builds a six-step round trip: carrier takeoff, fly to ARP3 and land, take off again from ARP3,
 * then fly to ARP1 and land there. The second takeoff step is held in the sbas field. Unlike the
 * runway takeoffs in the other missions, it sets no start position or heading.
 */
using UnityEngine;

public class Level5_Mission02 : Level_Mission
{
	private LevelStep_TakeOff sbas;

	protected override void Awake()
	{
		base.Awake();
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
		levelStep_FlyTo.TargetName = "ARP3";
		levelStep_FlyTo.TargetGO = GameObject.Find("ARP3");
		levelStep_FlyTo.Distance = 3000f;
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		levelStep_FlyTo.AudioClipName = "flytotarget";
		this.Steps.Add(levelStep_FlyTo);
		LevelStep_LandingAirbase levelStep_LandingAirbase = new LevelStep_LandingAirbase();
		levelStep_LandingAirbase.TargetGO = GameObject.Find("ARP3");
		levelStep_LandingAirbase.TargetName = "ARP3";
		// The ARP3 landing briefing uses the key msg_level3mission02_01 and sets no audio clip.
		levelStep_LandingAirbase.MessageBriefing = Localization.Get("msg_level3mission02_01");
		levelStep_LandingAirbase.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		this.Steps.Add(levelStep_LandingAirbase);
		// No briefing is set on this takeoff, so only its Message is supplied.
		this.sbas = new LevelStep_TakeOff
		{
			TargetName = "ARP3",
			TargetGO = GameObject.Find("ARP3"),
			Message = TextMessageEntity.CreateLocalized("msg_level5mission02_02"),
			Distance = 1000f
		};
		this.Steps.Add(sbas);
		// Assigning a new FlyTo leaves the ARP3 step already in Steps unchanged; only the new
		// object receives the ARP1 settings.
		levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetName = "ARP1";
		levelStep_FlyTo.TargetGO = GameObject.Find("ARP1");
		levelStep_FlyTo.Distance = 3000f;
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		levelStep_FlyTo.AudioClipName = "flytotarget";
		this.Steps.Add(levelStep_FlyTo);
		// The same reuse applies here: the ARP3 landing step keeps its own settings.
		levelStep_LandingAirbase = new LevelStep_LandingAirbase();
		levelStep_LandingAirbase.TargetGO = GameObject.Find("ARP1");
		levelStep_LandingAirbase.TargetName = "ARP1";
		levelStep_LandingAirbase.MessageBriefing = Localization.Get("msg_landonairbase");
		levelStep_LandingAirbase.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingAirbase.AudioClipName = "landairbase";
		this.Steps.Add(levelStep_LandingAirbase);
	}
}
