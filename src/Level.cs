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

	public List<GameObject> ReplayObjectList = new List<GameObject>();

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
	/// Night and fog from the player's weather settings.
	/// </summary>
	protected virtual void LoadWeatherSet()
	{
		ChallengerWeatherCondition weather = ChallengerWeatherCondition.GetFromSettings();
		RW_WeatherSet.instance.isNight = weather.hours == ChallengerWeatherCondition.WeatherHours.NIGHT;
		RenderSettings.fog = weather.Fog > 0f;
		RenderSettings.fogMode = FogMode.Exponential;
		RenderSettings.fogDensity = weather.Fog * 0.001f;
	}

	public virtual void SetStep(int StepIndex)
	{
		CurrentStep = Steps[StepIndex];
		CurrentStep.Init();
	}

	public void NextStep()
	{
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
	}
}
