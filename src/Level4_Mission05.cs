using UnityEngine;

/// <summary>
/// Takeoff from the Street in fog, then fly to the carrier and land on it. The fog ends at 3000
/// units, the same as Level4_Mission02.
/// </summary>
public class Level4_Mission05 : Level_Mission
{
	protected override void LoadWeatherSet()
	{
		// The base weather is loaded first so the fog values below win.
		base.LoadWeatherSet();
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogStartDistance = 0f;
		RenderSettings.fogEndDistance = 3000f;
	}

	protected override void Awake()
	{
		base.Awake();
		// The start pose comes from the TakeoffTag under "Street", while the step's target is HAN.
		// Street must have that child.
		GameObject takeoffTag = Level.FindGO(GameObject.Find("Street"), "TakeoffTag");
		LevelStep_TakeOff item = new LevelStep_TakeOff
		{
			TargetName = "HAN",
			TargetGO = GameObject.Find("HAN"),
			MessageBriefing = Localization.Get("msg_level4mission05_01"),
			Message = TextMessageEntity.CreateLocalized("msg_level4mission05_01"),
			StartPosition = takeoffTag.transform.position,
			StartAngle = takeoffTag.transform.eulerAngles.y,
			Distance = 1000f,
			AudioClipName = "takeoffairbase"
		};
		this.Steps.Add(item);
		LevelStep_FlyTo item2 = new LevelStep_FlyTo();
		item2.TargetGO = GameObject.Find("Carrier");
		item2.TargetName = "CAR";
		item2.MessageBriefing = Localization.Get("msg_flytocarrier");
		item2.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier");
		item2.Distance = 3000f;
		item2.AudioClipName = "flycarrier";
		this.Steps.Add(item2);
		LevelStep_LandingCarrier item3 = new LevelStep_LandingCarrier();
		item3.TargetGO = GameObject.Find("Carrier");
		item3.TargetName = "CAR";
		item3.MessageBriefing = Localization.Get("msg_landoncarrier");
		item3.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		item3.AudioClipName = "landcarrier";
		this.Steps.Add(item3);
	}
}
