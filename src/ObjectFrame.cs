/*
 * Holds one replay sample of an object's position, rotation and queued event text.
 */
using UnityEngine;

public class ObjectFrame
{
	public Vector3 Position;
	public Vector3 EulerAngles;
	public string Events = string.Empty;
}
public class ObjectFrame2 : ObjectFrame
{
}
public class ObjectFrameCameraGroup : ObjectFrame
{
}
