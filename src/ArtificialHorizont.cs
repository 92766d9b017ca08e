/*
 * Keeps this object level each physics step, following only its parent's heading.
 */
using UnityEngine;

public class ArtificialHorizont : MonoBehaviour {
    
    void FixedUpdate () {
        transform.eulerAngles = new Vector3(0, transform.parent.eulerAngles.y, 0);
    }
}
