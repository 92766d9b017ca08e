/*
 * Builds a four-step mission that starts from a TakeoffTag under this mission's own GameObject
 * rather than under an airbase. The FlyUnder, FlyTo and carrier landing steps that follow are all
 * aimed at the Carrier object. The FlyUnder and FlyTo steps both use an AltLimit of 165.
 */
using UnityEngine;

public class Level2_Mission05 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		// base.gameObject ties the start point to wherever this component's object sits. The tag
		// is also the takeoff step's TargetGO, and that step has an empty TargetName.
		GameObject takeoffTag = Level.FindGO(base.gameObject, "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff();
		levelStep_TakeOff.TargetName = string.Empty;
		levelStep_TakeOff.TargetGO = takeoffTag;
		levelStep_TakeOff.MessageBriefing = Localization.Get("msg_level2mission05_01");
		levelStep_TakeOff.Message = TextMessageEntity.CreateLocalized("msg_level2mission05_01");
		levelStep_TakeOff.StartPosition = takeoffTag.transform.position;
		levelStep_TakeOff.StartAngle = takeoffTag.transform.eulerAngles.y;
		levelStep_TakeOff.AudioClipName = "takeoffairbase";
		levelStep_TakeOff.Distance = 1000f;
		Steps.Add(levelStep_TakeOff);
		LevelStep_FlyUnder levelStep_FlyUnder = new LevelStep_FlyUnder();
		levelStep_FlyUnder.TargetName = "CAR";
		levelStep_FlyUnder.TargetGO = GameObject.Find("Carrier");
		levelStep_FlyUnder.AltLimit = 165f;
		// This is the only FlyUnder step that sets timeLeft (to 20). Level1_Mission05 leaves it at
		// its default.
		levelStep_FlyUnder.timeLeft = 20f;
		levelStep_FlyUnder.Message = TextMessageEntity.CreateLocalized("msg_flyunder500");
		levelStep_FlyUnder.AudioClipName = "avoidradars500";
		Steps.Add(levelStep_FlyUnder);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("Carrier");
		levelStep_FlyTo.TargetName = "CAR";
		levelStep_FlyTo.MessageBriefing = Localization.Get("msg_flytocarrier");
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier");
		levelStep_FlyTo.Distance = 3000f;
		levelStep_FlyTo.AltLimit = 165f;
		levelStep_FlyTo.AudioClipName = "flycarrier";
		Steps.Add(levelStep_FlyTo);
		LevelStep_LandingCarrier levelStep_LandingCarrier = new LevelStep_LandingCarrier();
		levelStep_LandingCarrier.TargetGO = GameObject.Find("Carrier");
		levelStep_LandingCarrier.TargetName = "CAR";
		levelStep_LandingCarrier.MessageBriefing = Localization.Get("msg_landoncarrier");
		levelStep_LandingCarrier.Message = TextMessageEntity.CreateLocalized("msg_clearedland");
		levelStep_LandingCarrier.AudioClipName = "landcarrier";
		Steps.Add(levelStep_LandingCarrier);
	}
}
