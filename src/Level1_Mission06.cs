/*
 * Sets up a three-step mission: an airbase takeoff, following F182, then a landing step with no
 * target. It also starts the F182 aircraft six seconds after Awake. The landing step is kept in
 * scarlnd so that failure, when run, can give it a briefing after it has already been added.
 * failure also drops the player aircraft's fuel and completes the follow step if that step is
 * current.
 */
using UnityEngine;

public class Level1_Mission06 : Level_Mission
{
	public GameObject F182;

	private LevelStep_Landing scarlnd;

	private bool didfailure;

	protected override void Awake()
	{
		base.Awake();
		F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(null, new Vector3(1287f, 156.7f, 14959f), new Vector3(0f, 180f, 0f));
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff();
		levelStep_TakeOff.TargetName = "RED2";
		levelStep_TakeOff.TargetGO = GameObject.Find("F182");
		levelStep_TakeOff.MessageBriefing = Localization.Get("msg_takeoffairbase");
		levelStep_TakeOff.Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff");
		levelStep_TakeOff.StartPosition = takeoffTag.transform.position;
		levelStep_TakeOff.StartAngle = takeoffTag.transform.eulerAngles.y;
		levelStep_TakeOff.Distance = 1000f;
		Steps.Add(levelStep_TakeOff);
		LevelStep_Follow levelStep_Follow = new LevelStep_Follow();
		levelStep_Follow.TargetGO = GameObject.Find("F182");
		levelStep_Follow.TargetName = "RED2";
		levelStep_Follow.MessageBriefing = Localization.Get("msg_followred2");
		levelStep_Follow.Message = TextMessageEntity.CreateLocalized("msg_followred2");
		levelStep_Follow.Distance = 3000f;
		Steps.Add(levelStep_Follow);
		scarlnd = new LevelStep_Landing();
		scarlnd.TargetGO = null;
		scarlnd.TargetName = string.Empty;
		scarlnd.Message = TextMessageEntity.CreateLocalized("msg_level1mission06_02");
		Steps.Add(scarlnd);
		// Invoke finds startF182 by its name at run time, so renaming that method stops F182 from
		// starting without any compile error.
		Invoke("startF182", 6f);
	}

	/// <summary>
	/// The didfailure guard makes repeated calls act only once. The method sets FuelLeft to -1,
	/// ends a current follow step and refreshes each GUIFuel gauge so the change shows at once. It
	/// then queues the "failure" radio message.
	/// </summary>
	private void failure()
	{
		if (!didfailure)
		{
			didfailure = true;
			Level.ActiveLevel.ActiveAircraft.FuelLeft = -1f;
			if (CurrentStep is LevelStep_Follow)
			{
				(CurrentStep as LevelStep_Follow).Complete();
			}
			scarlnd.MessageBriefing = Localization.Get("msg_level1mission06_01");
			foreach (GUIFuel gauge in Gui.GetComponentsInChildren<GUIFuel>())
			{
				gauge.UpdateImmediate();
			}
			Gui.GetComponentInChildren<AudioRadio>().AddAudioMessage("failure");
		}
	}

	private void startF182()
	{
		F182.GetComponent<Aircraft2>().SetBurnsOn();
		F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		F182.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(60f);
	}
}
