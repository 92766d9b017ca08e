using UnityEngine;

/// <summary>
/// Flies an aircraft through its waypoints. A waypoint's message, when it has one, is sent to the
/// level by name when the waypoint is reached while the flight is playing.
/// </summary>
public class TrajectoryControllerAircraft : MonoBehaviour
{
	[System.Serializable]
	public class Waypoint
	{
		public Vector3 Position;
		public string Message = string.Empty;
	}

	public Waypoint[] Waypoints = new Waypoint[0];

	public float Acceleration = 10f;

	public float Speed;

	private float targetSpeed;

	private int target = -1;

	public void SetPosition(Transform parent, Vector3 position, Vector3 euler)
	{
		transform.parent = parent;
		transform.localPosition = position;
		transform.localEulerAngles = euler;
	}

	public void SetNextTarget(int index)
	{
		target = index;
	}

	public void SetTargetSpeed(float speed)
	{
		targetSpeed = speed;
	}

	/// <summary>
	/// A catapult launch: the aircraft leaves its carrier at once at that speed.
	/// </summary>
	public void SetLaunch(float speed)
	{
		transform.parent = null;
		Speed = speed;
		targetSpeed = speed;
	}

	void FixedUpdate()
	{
		if (Master.Replay || target < 0 || target >= Waypoints.Length)
			return;
		Speed = Mathf.MoveTowards(Speed, targetSpeed, Acceleration * Time.deltaTime);
		Vector3 next = Waypoints[target].Position;
		if (Speed > 0f && transform.parent != null)
			transform.parent = null;
		if (next != transform.position)
			transform.rotation = Quaternion.LookRotation(next - transform.position);
		transform.position = Vector3.MoveTowards(transform.position, next, Speed * Time.deltaTime);
		if (transform.position == next)
		{
			string message = Waypoints[target].Message;
			target++;
			if (!string.IsNullOrEmpty(message) && Master.GameState == eGameState.PLAYING)
				Level.ActiveLevel.SendMessage(message);
		}
	}
}
