/*
 * While enabled, rechecks every updateEvery seconds whether the main camera faces along or against
 * this object's forward axis, and shows the matching group.
 */
using UnityEngine;

public class DirectionalHalo : MonoBehaviour {

    public GameObject forwardGroup;
    public GameObject backwardGroup;
    public float updateEvery = 0.5f;
 
    protected virtual void OnEnable() { InvokeRepeating("UpdateEvery", 0.0f, updateEvery); }
    protected virtual void OnDisable() { CancelInvoke("UpdateEvery"); }
    protected virtual void UpdateEvery(){


        // sv is the cosine of the angle between the two unit forward vectors, so it runs from -1
        // to 1.
        float sv=Vector3.Dot(Camera.main.transform.forward, transform.forward);

        // When sv lies between -0.25 and 0.25, the camera is nearly side-on and both groups are
        // hidden.
        if (forwardGroup != null) { forwardGroup.SetActive(sv > 0.25f); }
        if (backwardGroup != null) { backwardGroup.SetActive(sv < -0.25f); }


    }
}
