using UnityEngine;

/// <summary>
/// Gives timeLeft seconds to get below AltLimit: done below it, game over when the time runs out.
/// </summary>
public class LevelStep_FlyUnder : LevelStep
{
	public float timeLeft = 30f;

	public override void Update()
	{
		QueueMessages();
		timeLeft -= Time.deltaTime;
		if (aircraft.transform.position.y < AltLimit)
			Complete();
		else if (timeLeft < 0f)
			Level.ActiveLevel.GameOver();
	}
}
