/*
 * Snaps the object's height to the surface on layer 15 below it, first after 0.2 seconds and again
 * 3 seconds later, presumably once the terrain has finished loading.
 */
using UnityEngine;
using System.Collections;

public class AutoLevel : MonoBehaviour
{
	IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.2f);
		// The ray starts at height 10000 and reaches down 20000 units. The hit height is clamped
		// at 0, so the object never sinks below zero.
		Ray ray = new Ray(new Vector3(transform.position.x, 10000.0f, transform.position.z), Vector3.down);
		int layerMask = 1 << 15;
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 20000.0f, layerMask))
		{
			transform.position = new Vector3(transform.position.x, Mathf.Max(0.0f, hit.point.y), transform.position.z);
		}

		yield return new WaitForSeconds(3.0f);
		ray = new Ray(new Vector3(transform.position.x, 10000.0f, transform.position.z), Vector3.down);
		if (Physics.Raycast(ray, out hit, 20000.0f, layerMask))
		{
			transform.position = new Vector3(transform.position.x, Mathf.Max(0.0f, hit.point.y), transform.position.z);
		}
	}
}
