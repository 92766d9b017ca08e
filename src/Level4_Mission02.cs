/*
 * Builds a five-step mission in fog: take off from ARP1's runway, fly to WP1, reconnoitre SUB, fly
 * to the carrier and land on it. LoadWeatherSet layers linear fog over the weather the base loads.
 * SetStep makes SUB a navigation waypoint when its reconnaissance step begins.
 */
using UnityEngine;

public class Level4_Mission02 : Level_Mission
{
	protected override void LoadWeatherSet()
	{
		base.LoadWeatherSet();
		// Runs after base.LoadWeatherSet, so these fog values override the base weather set. With
		// linear fog from 0 to 3000, an object 1500 away is half fogged, since (3000 - 1500) /
		// (3000 - 0) = 0.5. Anything at or beyond 3000 is fully fogged.
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogStartDistance = 0f;
		RenderSettings.fogEndDistance = 3000f;
	}

	protected override void Awake()
	{
		base.Awake();
		// The takeoff start position and heading come from the TakeoffTag under ARP1. If it is not
		// found, reading its transform throws and no steps get added.
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff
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
		this.Steps.Add(levelStep_TakeOff);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo
		{
			TargetName = "WP1",
			TargetGO = GameObject.Find("WP1"),
			Distance = 5000f,
			Message = TextMessageEntity.CreateLocalized("msg_flytotarget"),
			AudioClipName = "flytotarget"
		};
		this.Steps.Add(levelStep_FlyTo);
		LevelStep_Recoinssance levelStep_Recoinssance = new LevelStep_Recoinssance();
		levelStep_Recoinssance.TargetName = "SUB";
		levelStep_Recoinssance.TargetGO = GameObject.Find("SUB");
		levelStep_Recoinssance.Distance = 1000f;
		levelStep_Recoinssance.MessageBriefing = Localization.Get("msg_level4mission02_02");
		levelStep_Recoinssance.Message = TextMessageEntity.CreateLocalized("msg_level4mission02_02");
		levelStep_Recoinssance.AudioClipName = "approachrecord";
		this.Steps.Add(levelStep_Recoinssance);
		LevelStep_FlyTo levelStep_FlyTo2 = new LevelStep_FlyTo();
		levelStep_FlyTo2.TargetGO = GameObject.Find("Carrier");
		levelStep_FlyTo2.TargetName = "CAR";
		levelStep_FlyTo2.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier");
		levelStep_FlyTo2.Distance = 3000f;
		levelStep_FlyTo2.AudioClipName = "flycarrier";
		this.Steps.Add(levelStep_FlyTo2);
		LevelStep_LandingCarrier levelStep_LandingCarrier = new LevelStep_LandingCarrier();
		levelStep_LandingCarrier.TargetGO = GameObject.Find("Carrier");
		levelStep_LandingCarrier.TargetName = "CAR";
		levelStep_LandingCarrier.MessageBriefing = Localization.Get("msg_landoncarrier");
		levelStep_LandingCarrier.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingCarrier.AudioClipName = "landcarrier";
		this.Steps.Add(levelStep_LandingCarrier);
	}

	public override void SetStep(int StepIndex)
	{
		// Index 2 is the reconnaissance step on SUB. SUB is marked as a waypoint and its TargetTag
		// is added to the navigation manager's list before base.SetStep runs.
		if (StepIndex == 2)
		{
			GameObject.Find("SUB").GetComponent<TargetTag>().SetIsWaypoint();
			RW_NavigationManager.instance.TargetTags.Add(GameObject.Find("SUB").GetComponent<TargetTag>());
		}
		base.SetStep(StepIndex);
	}
}
