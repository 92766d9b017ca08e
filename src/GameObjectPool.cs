/*
 * Pools the children that exist at Awake. PoolInstantiate reactivates and places the first
 * inactive one, and PoolDestroy deactivates a member.
 */
using UnityEngine;
using System.Collections.Generic;
public class GameObjectPool : MonoBehaviour {
	List<GameObject> list=new List<GameObject>();
	// Use this for initialization
	void Awake () {
		foreach(Transform t in transform){
			list.Add(t.gameObject);
		}
	}
	/// <summary>
	/// Objects not gathered in Awake are left untouched, and the call returns false.
	/// </summary>
	public bool PoolDestroy(GameObject go){
		if(list.Contains(go)){
			go.SetActive(false);
			return true;
		}
		return false;
	}
	public GameObject PoolInstantiate(Vector3 position,Quaternion rotation ){
		foreach(GameObject go in list){
			if(go!=null && go.activeSelf==false){
				go.SetActive(true);
				go.transform.position=position;
				go.transform.rotation=rotation;
				return go;
			}
		}
		// Null when every pooled object is already active.
		return null;
	}
}
