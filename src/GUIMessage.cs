using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows queued messages one after the other on its label, each for its seconds.
/// </summary>
public class GUIMessage : MonoBehaviour
{
	private readonly Queue<KeyValuePair<string, float>> queue = new Queue<KeyValuePair<string, float>>();

	private UILabel label;

	private float hideAt;

	/// <summary>
	/// Messages waiting to be shown.
	/// </summary>
	public int Queued
	{
		get { return queue.Count; }
	}

	void Awake()
	{
		label = GetComponent<UILabel>();
	}

	public void DisplayMessage(string text, float seconds)
	{
		queue.Enqueue(new KeyValuePair<string, float>(text, seconds));
	}

	public void Stop()
	{
		queue.Clear();
		hideAt = 0f;
		label.text = string.Empty;
	}

	void Update()
	{
		if (Time.time < hideAt)
			return;
		if (queue.Count > 0)
		{
			KeyValuePair<string, float> message = queue.Dequeue();
			label.text = message.Key;
			hideAt = Time.time + message.Value;
		}
		else
		{
			label.text = string.Empty;
		}
	}
}
