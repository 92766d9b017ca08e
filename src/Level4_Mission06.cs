/*
 * Runs a three-step mission in which the player takes off from ARP1, follows the F182 aircraft
 * (labelled RED2), then lands on the carrier. F182 is placed at fixed world coordinates in Awake
 * and started six seconds later at speed 60. Failure sets a flag, hides the radar and HUD panels,
 * gives the landing step its briefing and retargets navigation to RED2. While that flag is set,
 * SetGUIEnabled keeps those panels and the cockpit parts hidden each time it is called.
 */
using UnityEngine;

public class Level4_Mission06 : Level_Mission
{
	public GameObject F182;

	private LevelStep_LandingCarrier scarlnd;

	/// <summary>
	/// Set only by Failure and never cleared here. While true, SetGUIEnabled hides the instrument
	/// objects after every call.
	/// </summary>
	private bool failure;

	protected override void Awake()
	{
		base.Awake();
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetPosition(null, new Vector3(-21505.32f, 135.1208f, 13005.2f), new Vector3(0f, 154.5544f, 0f));
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep_TakeOff levelStep_TakeOff = new LevelStep_TakeOff
		{
			TargetName = "RED2",
			TargetGO = GameObject.Find("F182"),
			MessageBriefing = Localization.Get("msg_takeoffairbase"),
			Message = TextMessageEntity.CreateLocalized("msg_level4mission06_01"),
			StartPosition = takeoffTag.transform.position,
			StartAngle = takeoffTag.transform.eulerAngles.y,
			Distance = 1000f
		};
		this.Steps.Add(levelStep_TakeOff);
		this.Steps.Add(new LevelStep_Follow());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("F182");
		this.Steps[this.Steps.Count - 1].TargetName = "RED2";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_followred2");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level4mission06_02");
		this.Steps[this.Steps.Count - 1].Distance = 4000f;
		// Kept in a field because Failure supplies its briefing later; until then it has none.
		this.scarlnd = new LevelStep_LandingCarrier
		{
			TargetGO = GameObject.Find("Carrier"),
			TargetName = "CAR",
			Message = TextMessageEntity.CreateLocalized("msg_clearedland"),
			AudioClipName = "landcarrier"
		};
		this.Steps.Add(this.scarlnd);
		// startF182 is called by name after six seconds through Invoke, so its name must stay as
		// written.
		base.Invoke("startF182", 6f);
	}

	private void Failure()
	{
		this.failure = true;
		ControlPanelManager.instance.Radar.SetActive(false);
		ControlPanelManager.instance.HUD.SetActive(false);
		ControlPanelManager.instance.HUDNumbers.SetActive(false);
		ControlPanelManager.instance.HUDLevels.SetActive(false);
		Master.FindInChildrens(ControlPanelManager.instance.transform, "RadarButton").gameObject.SetActive(false);
		base.Gui.GetComponentInChildren<AudioRadio>().AddAudioMessage("failure");
		this.scarlnd.MessageBriefing = Localization.Get("msg_landoncarrier");
		Level.ActiveLevel.GUIMessage.DisplayMessage(Localization.Get("msg_level4mission06_03"), 8f);
		RW_NavigationManager.instance.SetTarget("RED2");
	}

	private void Message1()
	{
		Level.ActiveLevel.GUIMessage.DisplayMessage(Localization.Get("msg_level4mission06_04"), 8f);
	}

	public override void SetGUIEnabled(bool enabled)
	{
		// The base runs first so the hiding below overrides anything it enabled. The cockpit parts
		// are looked up by name on every call.
		base.SetGUIEnabled(enabled);
		if (this.failure)
		{
			ControlPanelManager.instance.Radar.SetActive(false);
			ControlPanelManager.instance.HUD.SetActive(false);
			ControlPanelManager.instance.HUDNumbers.SetActive(false);
			ControlPanelManager.instance.HUDLevels.SetActive(false);
			Transform cockpit = Master.FindInChildrens(this.Cockpit.transform, "cockpit");
			Master.FindInChildrens(cockpit, "cockpitlight").gameObject.SetActive(false);
			Master.FindInChildrens(cockpit, "hud").gameObject.SetActive(false);
			Master.FindInChildrens(cockpit, "iflols").gameObject.SetActive(false);
			Master.FindInChildrens(cockpit, "radar").gameObject.SetActive(false);
			Master.FindInChildrens(cockpit, "Stall").gameObject.SetActive(false);
			Master.FindInChildrens(ControlPanelManager.instance.transform, "RadarButton").gameObject.SetActive(false);
		}
	}

	private void FollowCompleted()
	{
		if (this.CurrentStep is LevelStep_Follow)
		{
			(this.CurrentStep as LevelStep_Follow).Complete();
		}
	}

	private void startF182()
	{
		// Unlike the start methods of the other missions, this one also calls SetBurnsOn before
		// choosing target 0 and speed 60.
		this.F182.GetComponent<Aircraft2>().SetBurnsOn();
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		this.F182.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(60f);
	}
}
