using UnityEngine;

/// <summary>
/// Done once the aircraft is farther than Distance from where the step started. StartPosition and
/// StartAngle, when set, place the aircraft first.
/// </summary>
public class LevelStep_TakeOff : LevelStep
{
	public Vector3? StartPosition;

	public float? StartAngle;

	private Vector3 startedAt;

	public override void Init()
	{
		if (StartPosition.HasValue)
			aircraft.transform.position = StartPosition.Value;
		if (StartAngle.HasValue)
			aircraft.transform.eulerAngles = new Vector3(0f, StartAngle.Value, 0f);
		startedAt = aircraft.transform.position;
		base.Init();
	}

	public override void Update()
	{
		base.Update();
		if (Vector3.Distance(aircraft.transform.position, startedAt) > Distance)
			Complete();
	}
}
