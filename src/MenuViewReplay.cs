using UnityEngine;

/// <summary>
/// Shown when a flight ends: it plays the recorded flight back.
/// </summary>
public class MenuViewReplay : MenuView
{
	public void Back()
	{
		Master.Replay = false;
		Master.Paused = false;
		Master.GameState = eGameState.MENU;
		Application.LoadLevel("menu");
	}

	public void Restart()
	{
		Level.ActiveLevel.StartReplay();
	}

	public void PlayPause()
	{
		Master.Paused = !Master.Paused;
	}

	public void View()
	{
		Level.ActiveLevel.CameraView = (Level.ActiveLevel.CameraView + 1) % Level.ActiveLevel.CameraViewCount;
	}
}
