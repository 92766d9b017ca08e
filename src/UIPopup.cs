/*
 * Init joins the title, the text and both button captions into one string and stores two actions.
 * Show puts that string on this object's UILabel, and Confirm or Cancel empties the label and then
 * runs its action if one is set.
 */
using System;
using UnityEngine;

/// <summary>
/// A popup with a title, a text and two buttons.
/// </summary>
public class UIPopup : MonoBehaviour
{
	public static UIPopup Instance;

	private string content = string.Empty;

	private Action onConfirm;

	private Action onCancel;

	void Awake()
	{
		Instance = this;
	}

	public void Init(string title, string text, string button, string notNow, Action onConfirm, Action onCancel)
	{
		content = title + "\n" + text + "\n[" + button + "] [" + notNow + "]";
		this.onConfirm = onConfirm;
		this.onCancel = onCancel;
	}

	public void Show()
	{
		GetComponent<UILabel>().text = content;
	}

	public void Confirm()
	{
		GetComponent<UILabel>().text = string.Empty;
		if (onConfirm != null)
			onConfirm();
	}

	public void Cancel()
	{
		GetComponent<UILabel>().text = string.Empty;
		if (onCancel != null)
			onCancel();
	}
}
