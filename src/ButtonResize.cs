/*
 * Fits the box collider's x size to the sprite's drawn width at start, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ButtonResize : MonoBehaviour
{
	public BoxCollider _bCollider;
	public UISprite _uiSprite;
	private float Larghezza = 0f;

	void Start ()
	{
		if (_uiSprite == null || _bCollider == null) {
			return;
		}

		Larghezza = _uiSprite.drawingDimensions.z;

		if (Larghezza <= 0f) {
			return;
		}

		_bCollider.size = new Vector3 (Larghezza, _bCollider.size.y, _bCollider.size.z);
		// Centre is half the width, so a width of 120 gives a centre x of 60.
		_bCollider.center = new Vector3 (Larghezza / 2.0f, _bCollider.center.y, _bCollider.center.z);
	}
}
