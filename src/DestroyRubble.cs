/*
 * Coroutine that waits time seconds, stops every listed emitter, then destroys the object maxTime
 * seconds later.
 */
using System;
using UnityEngine;

public class DestroyRubble : MonoBehaviour
{
	private System.Collections.IEnumerator Start()
	{
		yield return new WaitForSeconds(this.time);
		int i = 0;
		while (i < this.particleEmitters.Length)
		{
			this.particleEmitters[i].emit = false;
			i++;
		}
		// Particles already emitted get this long before the object is destroyed.
		yield return new WaitForSeconds(this.maxTime);
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	public ParticleEmitter[] particleEmitters;

	public float time = 0f;

	public float maxTime = 3f;
}
