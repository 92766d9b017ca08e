/*
 * Spawns a random number of rubble rigidbodies here at start, each given a random velocity in
 * local space.
 */
using System;
using UnityEngine;

public class RubbleCreater : MonoBehaviour
{
	private void Start()
	{
		this.CreateObject();
	}

	public void CreateObject()
	{
		int count;
		if (QualitySettings.GetQualityLevel() >= 3)
		{
			// Int Range excludes its max, so the defaults give 15 plus -5 to 4, which is 10 to 19
			// bits.
			count = this.amount + UnityEngine.Random.Range(-this.amountRandom, this.amountRandom);
		}
		else
		{
			// Lower quality levels spawn 2 to 5 bits.
			count = 4 + UnityEngine.Random.Range(-2, 2);
		}
		for (int i = 0; i < count; i++)
		{
			Rigidbody bit = UnityEngine.Object.Instantiate<Rigidbody>(this.bits, base.transform.position, base.transform.rotation);
			float velX = UnityEngine.Random.Range(-this.vel, this.vel);
			float velZ = UnityEngine.Random.Range(-this.vel, this.vel);
			if (this.useUp)
			{
				// Throws upward only, at between half and full up speed; otherwise the vertical
				// speed spans -up to up.
				bit.velocity = base.transform.TransformDirection(velX, UnityEngine.Random.Range(this.up / 2f, this.up), velZ);
			}
			else
			{
				bit.velocity = base.transform.TransformDirection(velX, UnityEngine.Random.Range(-this.up, this.up), velZ);
			}
		}
	}

	public Rigidbody bits;

	public bool useUp = false;

	public float vel = 3f;

	public float up = 3f;

	public int amount = 15;

	public int amountRandom = 5;
}
