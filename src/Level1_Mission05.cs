/*
 * Builds a six-step mission list in Awake and appends each step to the inherited Steps list, so
 * the order of the Add calls sets the order of the list. The steps are a takeoff from the ARP1
 * runway toward PRT, then FlyUnder, FlyTo and Recoinssance steps at PRT, then a FlyTo and a
 * landing at the object named Carrier. Each step gets a target object, a display name, localized
 * messages and an audio clip name before it is added. base.Awake runs before any step is created.
 */
using UnityEngine;

public class Level1_Mission05 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		// The takeoff tag's transform supplies both the first step's start position and its yaw
		// angle (eulerAngles.y). If the lookup yields null, reading transform throws and no step
		// gets added.
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff();
		levelStep_TakeOff.TargetName = "PRT";
		levelStep_TakeOff.TargetGO = GameObject.Find("PRT");
		levelStep_TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
		levelStep_TakeOff.Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff");
		levelStep_TakeOff.StartPosition = takeoffTag.transform.position;
		levelStep_TakeOff.StartAngle = takeoffTag.transform.eulerAngles.y;
		levelStep_TakeOff.AudioClipName = "takeoffairbase";
		levelStep_TakeOff.Distance = 1000f;
		Steps.Add(levelStep_TakeOff);
		// One variable typed as the base LevelStep is reused for three step types, and only
		// LevelStep members are set through it. Each instance is added to Steps before the
		// variable is reassigned.
		LevelStep levelStep = new LevelStep_FlyUnder();
		levelStep.TargetName = "PRT";
		levelStep.TargetGO = GameObject.Find("PRT");
		levelStep.AltLimit = 165f;
		levelStep.Message = TextMessageEntity.CreateLocalized("msg_flyunder500");
		levelStep.AudioClipName = "avoidradars500";
		Steps.Add(levelStep);
		levelStep = new LevelStep_FlyTo();
		levelStep.TargetName = "PRT";
		levelStep.TargetGO = GameObject.Find("PRT");
		levelStep.AltLimit = 165f;
		levelStep.Distance = 2500f;
		levelStep.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		levelStep.AudioClipName = "flytotarget";
		Steps.Add(levelStep);
		levelStep = new LevelStep_Recoinssance();
		levelStep.TargetName = "PRT";
		levelStep.TargetGO = GameObject.Find("PRT");
		levelStep.AltLimit = 165f;
		levelStep.Distance = 2000f;
		levelStep.MessageBriefing = Localization.Get("msg_level1mission05_01");
		levelStep.Message = TextMessageEntity.CreateLocalized("msg_approachrecord");
		levelStep.AudioClipName = "approachrecord";
		Steps.Add(levelStep);
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetGO = GameObject.Find("Carrier");
		levelStep_FlyTo.TargetName = "CAR";
		levelStep_FlyTo.AltLimit = 165f;
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier");
		levelStep_FlyTo.Distance = 3000f;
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
