/*
 * At Start, when the global quality level is too low, deactivates this object, hides its renderer,
 * destroys it or swaps its material, depending on disableMode.
 */
using UnityEngine;

public class QualitySetDestroy : MonoBehaviour {

    public QualitySetDisableMode disableMode;
    public Material lowerMaterial;
    public int DestroyIfQualityGlobalLevelUnder = 2;

    public enum QualitySetDisableMode{ActiveFalse,MeshRender,Destroy,Material}

    // Use this for initialization
    void Start () {
        // The comparison is strict. With the default of 2, level 1 applies the mode, while level 2
        // leaves the object as it is.
        if (QualitySet.GlobalLevel < DestroyIfQualityGlobalLevelUnder) {
            if (disableMode == QualitySetDisableMode.ActiveFalse) { gameObject.SetActive(false); }
            if (disableMode == QualitySetDisableMode.MeshRender) { GetComponent<Renderer>().enabled = false; }
            if (disableMode == QualitySetDisableMode.Destroy) { Destroy(gameObject); }
            if (disableMode == QualitySetDisableMode.Material) { GetComponent<Renderer>().material = lowerMaterial; }
        }
	}
}
