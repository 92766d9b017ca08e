/*
 * Builds a grid around this object: 13 line objects spread along x and 13 along z. Each is sized
 * from an orthographic camera so it stays about LineWidth screen pixels thick. Lines are created
 * as children in OnEnable and rescaled in Update whenever the camera's size changes. OnDisable
 * destroys them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapLines : MonoBehaviour
{
	public Camera RefCamera;

	public string ResourceName = "mapline";

	protected List<Transform> hLines = new List<Transform>();

	protected List<Transform> vLines = new List<Transform>();

	/// <summary>
	/// Starts at 0, so the first Update rescales the lines unless the camera's size is 0.
	/// </summary>
	protected float lastOrthographicSize;

	public float LineWidth = 1f;

	public float SpaceX = 10f;

	public float SpaceY = 10f;

	private void OnEnable()
	{
		this.hLines = new List<Transform>();
		// i runs from -6 to 6, placing 13 lines a quarter of the orthographic size apart; size 10
		// gives a spacing of 2.5 over -15 to 15. Thickness is world units per screen pixel (2 ×
		// size ÷ screen height) times LineWidth, and length is 3 × size.
		for (int i = -6; i < 7; i++)
		{
			GameObject line = UnityEngine.Object.Instantiate(Resources.Load(string.Format("Scene/{0}", this.ResourceName)), base.transform.position + new Vector3(0.125f * i * this.RefCamera.orthographicSize * 2f, 0f, 0f), Quaternion.identity) as GameObject;
			line.transform.parent = base.transform;
			line.transform.localScale = new Vector3(1f / Screen.height * this.RefCamera.orthographicSize * 2f * this.LineWidth, this.RefCamera.orthographicSize * 3f, 1f);
			line.transform.localEulerAngles = Vector3.zero;
			line.renderer.enabled = true;
			this.hLines.Add(line.transform);
		}
		this.vLines = new List<Transform>();
		for (int j = -6; j < 7; j++)
		{
			GameObject line = UnityEngine.Object.Instantiate(Resources.Load(string.Format("Scene/{0}", this.ResourceName)), base.transform.position + new Vector3(0f, 0f, 0.125f * j * this.RefCamera.orthographicSize * 2f), Quaternion.identity) as GameObject;
			line.transform.parent = base.transform;
			line.transform.localScale = new Vector3(this.RefCamera.orthographicSize * 3f, 1f / Screen.height * this.RefCamera.orthographicSize * 2f * this.LineWidth, 1f);
			line.transform.localEulerAngles = Vector3.zero;
			line.renderer.enabled = true;
			this.vLines.Add(line.transform);
		}
	}

	private void OnDisable()
	{
		// Destroys every child of this object, and OnEnable rebuilds both lists from scratch.
		foreach (Transform child in base.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
	}

	private void Update()
	{
		// Only scales are recomputed, using the same formulas as OnEnable; positions keep the
		// spacing set at enable time.
		if (this.RefCamera.orthographicSize != this.lastOrthographicSize)
		{
			this.lastOrthographicSize = this.RefCamera.orthographicSize;
			foreach (Transform line in this.hLines)
			{
				line.localScale = new Vector3(1f / Screen.height * this.RefCamera.orthographicSize * this.LineWidth * 2f, this.RefCamera.orthographicSize * 3f, 1f);
			}
			foreach (Transform line in this.vLines)
			{
				line.localScale = new Vector3(this.RefCamera.orthographicSize * 3f, 1f / Screen.height * this.RefCamera.orthographicSize * this.LineWidth * 2f, 1f);
			}
		}
	}
}
