using UnityEngine;

/// <summary>
/// Carrier takeoff, land at ARP3, take off again from ARP3, fly to ARP1 and land.
/// </summary>
public class Level5_Mission02 : Level_Mission
{
	private LevelStep_TakeOff sbas;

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
		item2.TargetName = "ARP3";
		item2.TargetGO = GameObject.Find("ARP3");
		item2.Distance = 3000f;
		item2.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		item2.AudioClipName = "flytotarget";
		this.Steps.Add(item2);
		LevelStep_LandingAirbase item3 = new LevelStep_LandingAirbase();
		item3.TargetGO = GameObject.Find("ARP3");
		item3.TargetName = "ARP3";
		item3.MessageBriefing = Localization.Get("msg_level3mission02_01");
		item3.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		this.Steps.Add(item3);
		// This second takeoff gets no StartPosition or StartAngle, unlike the first-takeoff steps
		// in the other missions.
		this.sbas = new LevelStep_TakeOff
		{
			TargetName = "ARP3",
			TargetGO = GameObject.Find("ARP3"),
			Message = TextMessageEntity.CreateLocalized("msg_level5mission02_02"),
			Distance = 1000f
		};
		this.Steps.Add(sbas);
		// The locals are reused. Each Add has already stored its own step object, so the new
		// assignment leaves the steps already added unchanged.
		item2 = new LevelStep_FlyTo();
		item2.TargetName = "ARP1";
		item2.TargetGO = GameObject.Find("ARP1");
		item2.Distance = 3000f;
		item2.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		item2.AudioClipName = "flytotarget";
		this.Steps.Add(item2);
		item3 = new LevelStep_LandingAirbase();
		item3.TargetGO = GameObject.Find("ARP1");
		item3.TargetName = "ARP1";
		item3.MessageBriefing = Localization.Get("msg_landonairbase");
		item3.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		item3.AudioClipName = "landairbase";
		this.Steps.Add(item3);
	}
}
