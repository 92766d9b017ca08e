using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the queued radio messages one after the other.
/// </summary>
public class AudioRadio : MonoBehaviour
{
	private readonly Queue<string> messages = new Queue<string>();

	private AudioSource source;

	void Awake()
	{
		source = GetComponent<AudioSource>();
	}

	public void AddAudioMessage(string name)
	{
		messages.Enqueue(name);
	}

	void Update()
	{
		if (!source.isPlaying && messages.Count > 0)
		{
			source.clip = Resources.Load<AudioClip>("Radio/" + messages.Dequeue());
			source.Play();
		}
	}
}
