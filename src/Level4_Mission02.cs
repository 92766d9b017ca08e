using UnityEngine;

/// <summary>
/// Takeoff from ARP1 in fog, fly to WP1, record SUB, then fly back and land on the carrier.
/// </summary>
public class Level4_Mission02 : Level_Mission
{
	protected override void LoadWeatherSet()
	{
		// The base weather is loaded first so the fog values below replace whatever it set.
		base.LoadWeatherSet();
		// Linear fog that starts at the camera and is complete at 3000 units. Everything past 3000
		// is hidden.
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogStartDistance = 0f;
		RenderSettings.fogEndDistance = 3000f;
	}

	protected override void Awake()
	{
		base.Awake();
		// ARP1 needs a child tagged TakeoffTag, because the start position and heading are read
		// from its transform.
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff item = new LevelStep_TakeOff
		{
			TargetName = "ARP1",
			TargetGO = GameObject.Find("ARP1"),
			MessageBriefing = Localization.Get("msg_takeoffairbase"),
			Message = TextMessageEntity.CreateLocalized("msg_level4mission02_01"),
			StartPosition = takeoffTag.transform.position,
			StartAngle = takeoffTag.transform.eulerAngles.y,
			AudioClipName = "takeoffairbase",
			Distance = 1000f
		};
		this.Steps.Add(item);
		LevelStep_FlyTo item2 = new LevelStep_FlyTo
		{
			TargetName = "WP1",
			TargetGO = GameObject.Find("WP1"),
			Distance = 5000f,
			Message = TextMessageEntity.CreateLocalized("msg_flytotarget"),
			AudioClipName = "flytotarget"
		};
		this.Steps.Add(item2);
		LevelStep_Recoinssance item3 = new LevelStep_Recoinssance();
		item3.TargetName = "SUB";
		item3.TargetGO = GameObject.Find("SUB");
		item3.Distance = 1000f;
		item3.MessageBriefing = Localization.Get("msg_level4mission02_02");
		item3.Message = TextMessageEntity.CreateLocalized("msg_level4mission02_02");
		item3.AudioClipName = "approachrecord";
		this.Steps.Add(item3);
		LevelStep_FlyTo item4 = new LevelStep_FlyTo();
		item4.TargetGO = GameObject.Find("Carrier");
		item4.TargetName = "CAR";
		item4.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier");
		item4.Distance = 3000f;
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

	public override void SetStep(int StepIndex)
	{
		// Index 2 is the SUB recording step. SUB must carry a TargetTag, and it is registered as a
		// navigation target before the base starts the step.
		if (StepIndex == 2)
		{
			GameObject.Find("SUB").GetComponent<TargetTag>().SetIsWaypoint();
			RW_NavigationManager.instance.TargetTags.Add(GameObject.Find("SUB").GetComponent<TargetTag>());
		}
		base.SetStep(StepIndex);
	}
}
