/*
 * Places and updates the status badges over one helmet in a selection menu. Init stores the helmet
 * type and index, fetches both UI cameras and sets the first bubbles. Update and UpdateSelected
 * then keep the selected, owned, limited and gift badges in step with player data each frame.
 * LateUpdate moves the two overlays to follow a tracked 3D transform, but only after Init and only
 * when the distance-from-center value has changed. OnEnable and OnDisable pair the subscription to
 * the application-resume event so that a disabled helper gets no callbacks.
 */
using System.Linq;
using UnityEngine;

public class HelmetOverlayHelper : MonoBehaviour
{
	private Helmets.HelmType _cachedType;

	private Helmets.Helm _cachedHelm;

	private int _placementIndex;

	private Transform _trackerTransform;

	private Camera _3DClipCam;

	private Camera _2DOverlayCam;

	private bool _hasInited;

	private float _topOverlayMinY = 100f;

	private float _topOverlayMaxY = 110f;

	private Transform _cachedTransform;

	/// <summary>
	/// Starts true so that the first LateUpdate after Init places the overlays. After that they
	/// move only when currentDistFromCenter is set to a different value.
	/// </summary>
	private bool _dirtyDist = true;

	[SerializeField]
	private Transform topOverlay;

	[SerializeField]
	private Transform bottomOverlay;

	[SerializeField]
	private UISprite newSprite;

	[SerializeField]
	private UISprite limitedSprite;

	[SerializeField]
	private UISprite ownedSprite;

	[SerializeField]
	private UISprite selectedSprite;

	[SerializeField]
	private UISprite trialSprite;

	[SerializeField]
	private UISprite giftSprite;

	[SerializeField]
	private UISprite eggHuntSprite;

	[SerializeField]
	private UISprite eventSpriteBubble;

	private float _currentDistFromCenter;

	private bool _addedButtonListener;

	private bool _hasEventBeenTried;

	private Helmets.HelmType? _eventHelmType = null;

	private bool _eventFinished;

	/// <summary>
	/// Write-only. Setting the value LateUpdate already used leaves the overlay positions
	/// unchanged.
	/// </summary>
	public float currentDistFromCenter
	{
		set
		{
			if (_currentDistFromCenter != value)
			{
				_currentDistFromCenter = value;
				_dirtyDist = true;
			}
		}
	}

	private void OnEnable()
	{
		SetEventSpriteState();
		UIScreenController.OnApplicationResumed += SetEventSpriteState;
	}

	private void OnDisable()
	{
		UIScreenController.OnApplicationResumed -= SetEventSpriteState;
	}

	private void SetEventSpriteState()
	{
		_eventHelmType = EventHelm();
	}

	private void DisableAllEventRelatedElements()
	{
		_eventFinished = true;
		eventSpriteBubble.enabled = false;
		trialSprite.enabled = false;
	}

	public void Init(int index, Helmets.HelmType type, Transform transformToTrack)
	{
		_placementIndex = index;
		_cachedType = type;
		_cachedHelm = Helmets.helmData[_cachedType];
		_3DClipCam = UIScreenController.Instance.Camera3DClip;
		_2DOverlayCam = UIScreenController.Instance.CameraOverlay2dClipping;
		_cachedTransform = transform;
		_hasInited = true;
		_trackerTransform = transformToTrack;
		RefreshBubbles(initialSetup: true);
		UpdateSelected();
	}

	/// <summary>
	/// Bubbles have a priority order: event, then gift, then new, then limited. Each one tests that
	/// the ones before it are off, so at most one shows. Gift shows for a free helmet the player
	/// has not unlocked, or for a helmet with any free theme the player does not own.
	/// </summary>
	public void RefreshBubbles(bool initialSetup)
	{
		if (!initialSetup)
		{
			SetEventSpriteState();
		}
		else
		{
			// On first setup the event bubble is hidden so that the gift and other bubbles can
			// show.
			eventSpriteBubble.enabled = false;
		}
		giftSprite.enabled = !eventSpriteBubble.enabled && ((_cachedHelm.unlockType == Helmets.UnlockType.free && !PlayerInfo.Instance.isHelmetUnlocked(_cachedType)) || HelmHasFreeThemes(_cachedType));
		newSprite.enabled = !giftSprite.enabled && !eventSpriteBubble.enabled && !PlayerInfo.Instance.isFreshInstall && PlayerInfo.Instance.HelmetCustomizationData.DoesHelmHaveThemes(_cachedType) && !PlayerInfo.Instance.HelmetCustomizationData.AreAllNewThemesSeenForHelm(_cachedType) && !PlayerInfo.Instance.isHelmetUnlocked(_cachedType);
		eggHuntSprite.enabled = false;
		limitedSprite.enabled = !eventSpriteBubble.enabled && !giftSprite.enabled && !newSprite.enabled && _eventHelmType != _cachedType && !PlayerInfo.Instance.isHelmetUnlocked(_cachedType);
	}

	private bool HelmHasFreeThemes(Helmets.HelmType helmType)
	{
		// True only if the helmet has a theme list and at least one theme in it is free and not
		// yet owned.
		return HelmetThemes.helmetCustomThemes.ContainsKey(_cachedType) && HelmetThemes.helmetCustomThemes[_cachedType].Any((HelmetThemes.HelmetTheme ht) => ht.unlockType == Helmets.UnlockType.free && !PlayerInfo.Instance.HelmetCustomizationData.IsThemeOwned(helmType, ht.identifier));
	}

	private Helmets.HelmType? EventHelm()
	{
		return null;
	}

	public int GetIndex()
	{
		return _placementIndex;
	}

	/// <summary>
	/// Hides the attention bubbles once the player picks this helmet. Only RefreshBubbles can turn
	/// them back on.
	/// </summary>
	public void SelectedInMenu()
	{
		if (limitedSprite.enabled)
		{
			limitedSprite.enabled = false;
		}
		if (giftSprite.enabled)
		{
			giftSprite.enabled = false;
		}
		if (eventSpriteBubble.enabled)
		{
			eventSpriteBubble.enabled = false;
		}
	}

	public Helmets.HelmType GetHelmType()
	{
		return _cachedType;
	}

	private void Update()
	{
		UpdateSelected();
		// Clears the limited badge once the helmet becomes unlocked.
		if (limitedSprite.enabled && PlayerInfo.Instance.isHelmetUnlocked(_cachedType))
		{
			limitedSprite.enabled = false;
			eggHuntSprite.enabled = false;
		}
		// The gift bubble is checked again only while it shows, so this step can turn it off but
		// never on.
		if (giftSprite.enabled)
		{
			giftSprite.enabled = ((_cachedHelm.unlockType == Helmets.UnlockType.free && !PlayerInfo.Instance.isHelmetUnlocked(_cachedType)) || HelmHasFreeThemes(_cachedType));
		}
	}

	private void UpdateSelected()
	{
		trialSprite.enabled = false;
		// The trial sprite was just disabled, so selection depends only on whether this helmet is
		// the current one.
		selectedSprite.enabled = PlayerInfo.Instance.currentHelmet == _cachedType && !trialSprite.enabled;
		ownedSprite.enabled = !selectedSprite.enabled && !trialSprite.enabled && PlayerInfo.Instance.isHelmetUnlocked(_cachedType);
	}

	private void LateUpdate()
	{
		if (_hasInited)
		{
			if (!_dirtyDist)
			{
				return;
			}
			_dirtyDist = false;
			// Converts the tracked world point to a screen point with the 3D camera, back to a
			// world point with the overlay camera, and then into the parent's local space so that
			// the bottom overlay sits over the helmet.
			Vector3 trackerPosition = _cachedTransform.parent.InverseTransformPoint(_2DOverlayCam.ScreenToWorldPoint(_3DClipCam.WorldToScreenPoint(_trackerTransform.position)));
			// SmoothStep clamps the distance to 0–1 and eases from 110 to 100. For example, a
			// distance of 0.5 gives Y = 105, and 1 or more gives 100.
			float topOverlayY = Mathf.SmoothStep(_topOverlayMaxY, _topOverlayMinY, _currentDistFromCenter);
			topOverlay.localPosition = new Vector3(trackerPosition.x, topOverlayY, _cachedTransform.localPosition.z);
			bottomOverlay.localPosition = new Vector3(trackerPosition.x, trackerPosition.y, _cachedTransform.localPosition.z);
		}
	}
}
