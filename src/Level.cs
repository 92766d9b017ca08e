/*
 * Runs a mission's steps and records its flight for replay. Awake makes this the active level and
 * sets the game to PLAYING, and Start begins step 0. Update forwards to the current step while
 * playing and unpaused, and a step's Complete calls NextStep, which calls Win after the last step.
 * FixedUpdate records one frame of every replay object while live, and plays those frames back
 * when Master.Replay is set. Win and GameOver share EndFlight, which ends PLAYING once and opens
 * the Replay view after an interstitial.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A flight: it runs its steps in order while playing; the last one done wins the mission.
/// </summary>
public class Level : MonoBehaviour
{
	public static Level ActiveLevel;

	public List<LevelStep> Steps = new List<LevelStep>();

	public LevelStep CurrentStep;

	public Aircraft ActiveAircraft;

	public GameObject Gui;

	public GameObject Cockpit;

	public GameObject Shadow;

	public GUIMessage GUIMessage;

	public int CameraView;

	public int CameraViewCount = 3;

	public List<GameObject> ReplayObjectList = new List<GameObject>();

	/// <summary>
	/// The flight as recorded, one frame per fixed step.
	/// </summary>
	public List<ReplayFrame> ReplayFrames = new List<ReplayFrame>();

	/// <summary>
	/// This is the index of the next frame to play back. StartReplay resets it to 0.
	/// </summary>
	private int replayTick;

	public static GameObject FindGO(GameObject parent, string name)
	{
		Transform found = Master.FindInChildrens(parent.transform, name);
		return found != null ? found.gameObject : null;
	}

	protected virtual void Awake()
	{
		ActiveLevel = this;
		Master.GameState = eGameState.PLAYING;
		LoadWeatherSet();
	}

	protected virtual void Start()
	{
		SetStep(0);
		SetGUIEnabled(!Master.Replay);
	}

	protected virtual void Update()
	{
		if (Master.GameState == eGameState.PLAYING && !Master.Paused && CurrentStep != null)
		{
			CurrentStep.Update();
		}
	}

	/// <summary>
	/// Records every replay object while flying live; plays the frames back during a replay.
	/// </summary>
	void FixedUpdate()
	{
		// Playback ignores GameState, which is MENU after EndFlight. Recording stops at that point
		// because it needs PLAYING.
		if (Master.Replay)
		{
			if (!Master.Paused && replayTick < ReplayFrames.Count)
			{
				foreach (KeyValuePair<GameObject, ObjectFrame> frame in ReplayFrames[replayTick].ObjectFrames)
					frame.Key.GetComponent<ReplayObject>().SetReplayFrame(frame.Value);
				replayTick++;
			}
		}
		else if (Master.GameState == eGameState.PLAYING && !Master.Paused)
		{
			ReplayFrame recorded = new ReplayFrame();
			foreach (GameObject go in ReplayObjectList)
				recorded.ObjectFrames[go] = go.GetComponent<ReplayObject>().RecordReplayFrame();
			ReplayFrames.Add(recorded);
		}
	}

	/// <summary>
	/// Plays the recorded flight again from its first frame.
	/// </summary>
	public void StartReplay()
	{
		Master.Replay = true;
		Master.Paused = false;
		replayTick = 0;
		foreach (GameObject go in ReplayObjectList)
		{
			// Each object starts from the first frame that contains it, so an object added
			// mid-flight starts from its own first record.
			ReplayFrame first = ReplayFrames.Find(f => f.ObjectFrames.ContainsKey(go));
			if (first != null)
				go.GetComponent<ReplayObject>().InitReplay(first.ObjectFrames[go]);
		}
	}

	/// <summary>
	/// Night and fog from the player's weather settings.
	/// </summary>
	protected virtual void LoadWeatherSet()
	{
		ChallengerWeatherCondition weather = ChallengerWeatherCondition.GetFromSettings();
		RW_WeatherSet.instance.isNight = weather.hours == ChallengerWeatherCondition.WeatherHours.NIGHT;
		RenderSettings.fog = weather.Fog > 0f;
		RenderSettings.fogMode = FogMode.Exponential;
		// Density scales the fog setting by a thousandth, for example Fog 50 gives 0.05.
		RenderSettings.fogDensity = weather.Fog * 0.001f;
	}

	public virtual void SetStep(int StepIndex)
	{
		// StepIndex must be inside Steps, so a mission must fill Steps before Start runs.
		CurrentStep = Steps[StepIndex];
		CurrentStep.Init();
	}

	public void NextStep()
	{
		// For example, with 3 steps, completing index 2 gives 3, which is past the end, so the
		// flight is won.
		int next = Steps.IndexOf(CurrentStep) + 1;
		if (next < Steps.Count)
			SetStep(next);
		else
			Win();
	}

	public virtual void SetGUIEnabled(bool enabled)
	{
		Gui.SetActive(enabled);
		if (ControlPanelManager.instance != null)
		{
			ControlPanelManager.instance.Radar.SetActive(enabled);
			ControlPanelManager.instance.HUD.SetActive(enabled);
			ControlPanelManager.instance.HUDNumbers.SetActive(enabled);
			ControlPanelManager.instance.HUDLevels.SetActive(enabled);
		}
	}

	public void Win()
	{
		EndFlight("msg_missioncompleted");
	}

	public void GameOver()
	{
		EndFlight("msg_missionfailed");
	}

	private void EndFlight(string messageKey)
	{
		if (Master.GameState != eGameState.PLAYING)
			return;
		Master.GameState = eGameState.MENU;
		GUIMessage.Stop();
		GUIMessage.DisplayMessage(Localization.Get(messageKey), 5f);
		// The Replay view opens only from the interstitial's callback.
		AdController.Instance.ShowInterstitial(AdController.GAME_END, () => MenuMaster.instance.LoadView("Replay"));
	}
}
