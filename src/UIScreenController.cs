using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the interface's screens and popups, which the scene hands it, by their objects' names,
/// and holds the cameras that draw them.
/// </summary>
public class UIScreenController : MonoBehaviour
{
	public static UIScreenController Instance;

	/// <summary>
	/// Raised when the application comes back from a pause.
	/// </summary>
	public static event Action OnApplicationResumed;

	public Camera Camera2DNormal;
	public Camera Camera3D;
	public Camera Camera3DClip;
	public Camera CameraOverlay2dClipping;

	/// <summary>
	/// When set, closing the last popup leaves the screen on top as it is, once.
	/// </summary>
	public bool ignoreLastPopupClosed;

	[SerializeField]
	private UIBaseScreen[] screens;
	[SerializeField]
	private UIBaseScreen[] popups;

	private UIBaseScreen _topScreen;
	private readonly List<UIBaseScreen> _openPopups = new List<UIBaseScreen>();

	private void Awake()
	{
		Instance = this;
	}

	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			PlayerInfo.Instance.Save();
		}
		else if (OnApplicationResumed != null)
		{
			OnApplicationResumed();
		}
	}

	public void PushScreen(string screenName)
	{
		if (_topScreen != null)
		{
			_topScreen.Hide();
		}
		_topScreen = Open(screens, screenName);
	}

	public void ShowPopup(string popupName)
	{
		_openPopups.Add(Open(popups, popupName));
	}

	/// <summary>
	/// Hides the popup opened last. Once none is left open, the screen on top is shown again.
	/// </summary>
	public void ClosePopup(Action onClosed)
	{
		UIBaseScreen popup = _openPopups[_openPopups.Count - 1];
		_openPopups.Remove(popup);
		popup.Hide();
		if (onClosed != null)
		{
			onClosed();
		}
		if (_openPopups.Count == 0)
		{
			if (ignoreLastPopupClosed)
			{
				ignoreLastPopupClosed = false;
			}
			else if (_topScreen != null)
			{
				_topScreen.Show();
			}
		}
	}

	private static UIBaseScreen Open(UIBaseScreen[] candidates, string screenName)
	{
		UIBaseScreen screen = Array.Find(candidates, candidate => candidate.gameObject.name == screenName);
		screen.gameObject.SetActive(true);
		screen.Show();
		return screen;
	}
}
