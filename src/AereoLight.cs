/*
 * On each UpdateEvery call, copies referenceLight's color and intensity onto this object's own
 * Light.
 */
using UnityEngine;

public class AereoLight : UpdateEveryBase {

	public Light referenceLight;

	Light thisLight;
	void Awake(){
		thisLight=GetComponent<Light>();
	}
	protected override void UpdateEvery (){
		base.UpdateEvery();
		thisLight.color=referenceLight.color;
		thisLight.intensity=referenceLight.intensity;
	}
}
