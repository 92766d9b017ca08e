/*
 * Builds a three-step mission in linear fog: take off from the Street position toward HAN, fly to
 * the carrier, then land on it.
 */
using UnityEngine;

public class Level4_Mission05 : Level_Mission
{
	protected override void LoadWeatherSet()
	{
		base.LoadWeatherSet();
		// Applied after base.LoadWeatherSet, so this fog replaces the base values. Visibility
		// reaches zero at 3000; for example, an object at 2250 keeps (3000 - 2250) / 3000 = 0.25
		// of its colour.
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogStartDistance = 0f;
		RenderSettings.fogEndDistance = 3000f;
	}

	protected override void Awake()
	{
		base.Awake();
		// Start position and heading come from the TakeoffTag under Street, while the step's
		// target is HAN. A missing tag makes the transform read throw.
		GameObject takeoffTag = Level.FindGO(GameObject.Find("Street"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff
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
		this.Steps.Add(levelStep_TakeOff);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		// Both the fly-to and the landing step target the Carrier object under the label CAR.
		levelStep_FlyTo.TargetGO = GameObject.Find("Carrier");
		levelStep_FlyTo.TargetName = "CAR";
		levelStep_FlyTo.MessageBriefing = Localization.Get("msg_flytocarrier");
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier");
		levelStep_FlyTo.Distance = 3000f;
		levelStep_FlyTo.AudioClipName = "flycarrier";
		this.Steps.Add(levelStep_FlyTo);
		LevelStep_LandingCarrier levelStep_LandingCarrier = new LevelStep_LandingCarrier();
		levelStep_LandingCarrier.TargetGO = GameObject.Find("Carrier");
		levelStep_LandingCarrier.TargetName = "CAR";
		levelStep_LandingCarrier.MessageBriefing = Localization.Get("msg_landoncarrier");
		levelStep_LandingCarrier.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingCarrier.AudioClipName = "landcarrier";
		this.Steps.Add(levelStep_LandingCarrier);
	}
}
