/*
 * Triggers explosions at random intervals and records each one as an "explosion" replay event;
 * during a replay the timer is cancelled and the recorded events fire the explosions instead.
 * While live play stays within 3000 units of the aircraft, FailureTime counts down, and when it
 * runs out the fuel is drained once and the player is alerted.
 */
using System;
using UnityEngine;

public class ExplosionRandomTime : ReplayObject
{
	protected override void Start()
	{
		base.Start();
		base.Invoke("Explosion", UnityEngine.Random.Range(this.MinElapsed, this.MaxElapsed));
	}

	private void Explosion()
	{
		this.AddPendingReplayEvents("explosion");
		// An aircraft closer than 500 units registers a collision.
		if (Vector3.Distance(base.transform.position, Level.ActiveLevel.ActiveAircraft.transform.position) < 500f)
		{
			Level.ActiveLevel.ActiveAircraft.Collisione(string.Empty);
		}
		ParticleEmitter[] emitters = base.GetComponentsInChildren<ParticleEmitter>();
		for (int i = 0; i < emitters.Length; i++)
		{
			emitters[i].Emit();
		}
		// Rescheduling only happens in live play, so replays add no unrecorded explosions.
		if (!Master.Replay)
		{
			base.Invoke("Explosion", UnityEngine.Random.Range(this.MinElapsed, this.MaxElapsed));
		}
	}

	public override void InitReplay(ObjectFrame Frame)
	{
		base.CancelInvoke();
	}

	public override void SetReplayFrame(ObjectFrame Frame)
	{
		if (Frame.Events.Contains("explosion"))
		{
			this.Explosion();
		}
	}

	private void Update()
	{
		if (Master.GameState == eGameState.PLAYING && !Master.Replay && Vector3.Distance(base.transform.position, Level.ActiveLevel.ActiveAircraft.transform.position) < 3000f)
		{
			this.FailureTime -= Time.deltaTime;
			if (this.FailureTime < 0f)
			{
				this.failure();
			}
		}
	}

	private void failure()
	{
		// This guard makes the failure one-shot, because Update keeps calling it once FailureTime
		// is negative.
		if (!this.didfailure)
		{
			this.didfailure = true;
			// The gauges are refreshed at once so the emptied fuel shows right away.
			Level.ActiveLevel.ActiveAircraft.FuelLeft = -1f;
			GUIFuel[] gauges = Level.ActiveLevel.Gui.GetComponentsInChildren<GUIFuel>();
			for (int i = 0; i < gauges.Length; i++)
			{
				gauges[i].UpdateImmediate();
			}
			Level.ActiveLevel.GUIMessage.DisplayMessage(Localization.Get("msg_vulcanofailure"), 8f);
			Level.ActiveLevel.Gui.GetComponentInChildren<AudioRadio>().AddAudioMessage("failure");
		}
	}

	private bool didfailure = false;

	public float FailureTime = 20f;

	public float MinElapsed = 1f;

	public float MaxElapsed = 15f;
}
