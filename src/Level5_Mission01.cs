/*
 * Builds a five-step reconnaissance mission: take off from ARP1's runway, fly toward VLG,
 * reconnoitre it, fly to the carrier and land on it. Steps are added in the order they are flown,
 * and each is fully configured before it is added.
 */
using UnityEngine;

public class Level5_Mission01 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		// The TakeoffTag under ARP1 supplies the start position, and its y rotation supplies the
		// start heading.
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff
		{
			TargetName = "ARP1",
			TargetGO = GameObject.Find("ARP1"),
			MessageBriefing = Localization.Get("msg_takeoffairbase"),
			Message = TextMessageEntity.CreateLocalized("msg_takeoffairbase"),
			StartPosition = takeoffTag.transform.position,
			StartAngle = takeoffTag.transform.eulerAngles.y,
			Distance = 1000f,
			AudioClipName = "takeoffairbase"
		};
		this.Steps.Add(levelStep_TakeOff);
		// This step and the next both target VLG, with Distance 3000 here and 2000 for the
		// reconnaissance.
		LevelStep_FlyTo levelStep_FlyTo = new LevelStep_FlyTo();
		levelStep_FlyTo.TargetName = "VLG";
		levelStep_FlyTo.TargetGO = GameObject.Find("VLG");
		levelStep_FlyTo.Distance = 3000f;
		levelStep_FlyTo.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
		levelStep_FlyTo.AudioClipName = "flytotarget";
		this.Steps.Add(levelStep_FlyTo);
		LevelStep_Recoinssance levelStep_Recoinssance = new LevelStep_Recoinssance();
		levelStep_Recoinssance.TargetName = "VLG";
		levelStep_Recoinssance.TargetGO = GameObject.Find("VLG");
		levelStep_Recoinssance.Distance = 2000f;
		levelStep_Recoinssance.MessageBriefing = Localization.Get("msg_level5mission01_01");
		levelStep_Recoinssance.Message = TextMessageEntity.CreateLocalized("msg_approachrecord");
		levelStep_Recoinssance.AudioClipName = "approachrecord";
		this.Steps.Add(levelStep_Recoinssance);
		// The fly-to and the landing step both target the Carrier object under the label CAR; the
		// fly-to uses Distance 5000.
		LevelStep_FlyTo levelStep_FlyTo2 = new LevelStep_FlyTo();
		levelStep_FlyTo2.TargetGO = GameObject.Find("Carrier");
		levelStep_FlyTo2.TargetName = "CAR";
		levelStep_FlyTo2.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier");
		levelStep_FlyTo2.Distance = 5000f;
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
}
