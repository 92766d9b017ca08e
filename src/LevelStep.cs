using UnityEngine;

/// <summary>
/// One task of a flight. A step that is done calls Complete, which starts the next one.
/// </summary>
public class LevelStep
{
	public string TargetName = string.Empty;

	public GameObject TargetGO;

	public string MessageBriefing = string.Empty;

	public TextMessageEntity Message;

	public string AudioClipName = string.Empty;

	public float Distance;

	/// <summary>
	/// Above 0, the highest altitude allowed while the step runs.
	/// </summary>
	public float AltLimit;

	/// <summary>
	/// Turns true once the step's messages have been shown.
	/// </summary>
	public bool Displayed;

	public bool Accomplished;

	private bool messagesQueued;

	protected Aircraft aircraft
	{
		get { return Level.ActiveLevel.ActiveAircraft; }
	}

	protected float TargetDistance
	{
		get { return Vector3.Distance(aircraft.transform.position, TargetGO.transform.position); }
	}

	public virtual void Init()
	{
		Displayed = false;
		messagesQueued = false;
		if (!string.IsNullOrEmpty(AudioClipName))
			Level.ActiveLevel.Gui.GetComponentInChildren<AudioRadio>().AddAudioMessage(AudioClipName);
		RW_NavigationManager.instance.SetTarget(TargetName);
	}

	/// <summary>
	/// Queues the briefing and the message when the step first updates, so a briefing set just after
	/// Init is shown.
	/// </summary>
	protected void QueueMessages()
	{
		if (messagesQueued)
			return;
		messagesQueued = true;
		if (!string.IsNullOrEmpty(MessageBriefing))
			Level.ActiveLevel.GUIMessage.DisplayMessage(MessageBriefing, 5f);
		if (Message != null)
			Level.ActiveLevel.GUIMessage.DisplayMessage(Message.Text, 5f);
	}

	public virtual void Update()
	{
		if (messagesQueued && !Displayed && Level.ActiveLevel.GUIMessage.Queued == 0)
			Displayed = true;
		QueueMessages();
		if (AltLimit > 0f && aircraft.transform.position.y > AltLimit)
			Level.ActiveLevel.GameOver();
	}

	public void StopEvidence()
	{
		RW_NavigationManager.instance.SetTarget(string.Empty);
	}

	public void Complete()
	{
		Accomplished = true;
		Level.ActiveLevel.GUIMessage.Stop();
		StopEvidence();
		Level.ActiveLevel.NextStep();
	}
}
