using UnityEngine;
using System;

public class LightsGroup : MonoBehaviour {


	bool ison=true;
	public bool inverted;

	[Range(-1,3)]
	public int LightQualityLevel=2;

	public bool isOn{
		get{
			return ison;
		}
		set{
			ison=value;
			// Reapplies right away so the change shows before the next weather update.
			SetNight(RW_WeatherSet.instance.isNight);
		}
	}

	public void Start(){
		RW_WeatherSet.instance.lightsGroups.Add(this);
		SetNight(RW_WeatherSet.instance.isNight);
	}
		
	public  void SetNight(bool value){   // assegna o rimuove lo stato Night ai gameobject posseduti dal lightsgroup compreso il light
		if(inverted){	
			// An inverted group is lit by day and dark at night, and ignores both the quality
			// level and isOn.
			value=(!value);  // in caso una casa abbia finestre illuminabili posso invertire night e free
		}else{              // questo if che isola il comporamento normale dal comportamento inverted è fatto per evitare di spegnere un oggetto illuminabile in caso di inverted 
			// With LightQualityLevel -1 the quality check never turns the group off; with 3 it
			// needs QualitySet.Lights of at least 3.
			if(QualitySet.Lights<LightQualityLevel){
				value=false;
			}
			if(!ison){
				value=false;
			}
		}
		if (gameObject.GetComponent("Halo")as Behaviour != null){
			(gameObject.GetComponent("Halo")as Behaviour).enabled=value;
		}
		if(GetComponent<Light>()!=null){
			GetComponent<Light>().enabled=value;
		}
		// The true argument includes inactive children, which is needed to switch back on children
		// that an earlier call turned off.
		var tra=GetComponentsInChildren<Transform>(true);
		foreach(Transform child in tra){    
			if(child!=transform) {
				child.gameObject.SetActive(value);
			}
		}
	}
}
