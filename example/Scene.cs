using System.Collections.Generic;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Plays the engine's scene loading: builds the objects that the scripts run on, fills their
	/// serialized fields, then activates them. Popups and screens stay inactive until opened.
	/// </summary>
	public class Scene
	{
		public const int ModelLayer = 8;
		public const int ScreenWidth = 960;
		public const int ScreenHeight = 640;

		/// <summary>
		/// The overlay's badge sprites, by field name.
		/// </summary>
		public static readonly string[] BadgeFields = { "newSprite", "limitedSprite", "ownedSprite", "selectedSprite", "trialSprite", "giftSprite", "eggHuntSprite", "eventSpriteBubble" };

		/// <summary>
		/// The popup's labels, by field name.
		/// </summary>
		public static readonly string[] PopupLabels = { "title1", "title2", "helm1Power", "helm2Power" };

		/// <summary>
		/// The theme button's circles and bubbles, by field name.
		/// </summary>
		public static readonly string[] ButtonParts = { "selectedCircle", "ownedCircle", "giftBuble", "newBuble" };

		public UIScreenController screens;
		public HelmetCustomizationPopup popup;
		public HelmScreen helmScreen;
		public GameObject anchor;
		public List<HelmetOverlayHelper> overlays = new List<HelmetOverlayHelper>();
		public List<Transform> trackers = new List<Transform>();
		public List<HelmetThemeButton> themeButtons = new List<HelmetThemeButton>();
		public TextBossAnimation bossText;

		/// <summary>
		/// The objects that carry the scripts, to which the engine sends its messages.
		/// </summary>
		public List<GameObject> scripted = new List<GameObject>();

		/// <summary>
		/// What the scene filled into each behaviour's fields, by field name.
		/// </summary>
		private readonly Dictionary<MonoBehaviour, Dictionary<string, object>> _parts = new Dictionary<MonoBehaviour, Dictionary<string, object>>();

		/// <summary>
		/// The 2D cameras show one world unit a pixel and the 3D ones see 90 degrees high, each at
		/// its own place in the world. The trackers stand in a row 10 units before the 3D clip
		/// camera, their overlays under a root in front of the overlay camera.
		/// </summary>
		public Scene()
		{
			Camera camera2D = Camera("Camera2DNormal", new Vector3(0, 0, -100), true);
			Camera camera3D = Camera("Camera3D", new Vector3(1000, 0, 0), false);
			Camera camera3DClip = Camera("Camera3DClip", new Vector3(2000, 0, 0), false);
			Camera cameraOverlay = Camera("CameraOverlay2dClipping", new Vector3(3000, 0, -100), true);

			anchor = Object("TutorialPopupAnchor", camera3D.transform, new Vector3(0, 0, 0));
			anchor.layer = ModelLayer;
			Behaviour<UIModelController>(Object("UIModelController", null, new Vector3(0, 0, 0)), true, "TutorialPopupAnchor", anchor);

			popup = Popup();
			helmScreen = Behaviour<HelmScreen>(Object("HelmScreen", null, new Vector3(0, 0, 0)), false);
			screens = Behaviour<UIScreenController>(Object("UIScreenController", null, new Vector3(0, 0, 0)), true,
				"Camera2DNormal", camera2D, "Camera3D", camera3D, "Camera3DClip", camera3DClip, "CameraOverlay2dClipping", cameraOverlay,
				"screens", new UIBaseScreen[] { helmScreen }, "popups", new UIBaseScreen[] { popup });

			Transform overlayRoot = Object("Overlays", null, new Vector3(3000, 0, 0)).transform;
			for (int i = 0; i < Helmets.helmOrder.Count; i++)
			{
				trackers.Add(Object("Tracker" + i, null, new Vector3(2000 + 4 * i, -2, 10)).transform);
				overlays.Add(Overlay(Object("Overlay" + i, overlayRoot, new Vector3(0, 0, 0))));
			}
			for (int i = 0; i < 2; i++)
			{
				themeButtons.Add(ThemeButton(Object("Theme" + i, null, new Vector3(0, 0, 0))));
			}
			Animation animation = Object("BossText", null, new Vector3(0, 0, 0)).AddComponent<Animation>();
			bossText = Behaviour<TextBossAnimation>(animation.gameObject, true, "anim", animation);
		}

		/// <summary>
		/// The part that the scene filled into a behaviour's field.
		/// </summary>
		public T Part<T>(MonoBehaviour behaviour, string field)
		{
			return (T)_parts[behaviour][field];
		}

		/// <summary>
		/// The overlay's badges that show, by their field names less "Sprite".
		/// </summary>
		public List<string> Badges(HelmetOverlayHelper overlay)
		{
			List<string> badges = new List<string>();
			foreach (string badge in BadgeFields)
			{
				if (Part<UISprite>(overlay, badge).enabled)
				{
					badges.Add(badge.Replace("Sprite", ""));
				}
			}
			return badges;
		}

		/// <summary>
		/// The glow sprites stand in a row, 200 pixels apart, 100 above the screen's middle.
		/// </summary>
		private HelmetCustomizationPopup Popup()
		{
			GameObject popupObject = Object("HelmetCustomizationPopup", null, new Vector3(0, 0, 0));
			Transform root = popupObject.transform;
			List<object> fields = new List<object>();
			foreach (string label in PopupLabels)
			{
				fields.Add(label);
				fields.Add(Widget<UILabel>(label, root, new Vector3(0, 0, 0)));
			}
			foreach (string sprite in new[] { "container1", "container1Arrow", "container2", "container2Footer", "container2Arrow", "container3", "container3Footer", "container3Arrow", "container4" })
			{
				fields.Add(sprite);
				fields.Add(Widget<UISprite>(sprite, root, new Vector3(0, 0, 0)));
			}
			string[] glows = { "container1Glow", "container2Glow", "container3Glow", "container4Glow" };
			for (int i = 0; i < glows.Length; i++)
			{
				fields.Add(glows[i]);
				fields.Add(Widget<UISprite>(glows[i], root, new Vector3(-300 + 200 * i, 100, 0)));
			}
			foreach (string prefab in new[] { "helmModelPrefab", "theme1ModelPrefab", "theme2ModelPrefab", "bothThemesModelPrefab" })
			{
				GameObject model = new GameObject(prefab.Replace("Prefab", ""));
				Object("Part", model.transform, new Vector3(0, 1, 0));
				fields.Add(prefab);
				fields.Add(model);
			}
			fields.Add("lightRays");
			fields.Add(new UISprite[] { Widget<UISprite>("lightRay1", root, new Vector3(0, 0, 0)), Widget<UISprite>("lightRay2", root, new Vector3(0, 0, 0)) });
			Object("OK", root, new Vector3(0, -200, 0));
			return Behaviour<HelmetCustomizationPopup>(popupObject, false, fields.ToArray());
		}

		private HelmetOverlayHelper Overlay(GameObject overlay)
		{
			List<object> fields = new List<object>();
			fields.Add("topOverlay");
			fields.Add(Object("Top", overlay.transform, new Vector3(0, 0, 0)).transform);
			fields.Add("bottomOverlay");
			fields.Add(Object("Bottom", overlay.transform, new Vector3(0, 0, 0)).transform);
			foreach (string sprite in BadgeFields)
			{
				fields.Add(sprite);
				fields.Add(Widget<UISprite>(sprite, overlay.transform, new Vector3(0, 0, 0)));
			}
			return Behaviour<HelmetOverlayHelper>(overlay, true, fields.ToArray());
		}

		private HelmetThemeButton ThemeButton(GameObject button)
		{
			List<object> fields = new List<object> { "_background", Widget<UISprite>("Background", button.transform, new Vector3(0, 0, 0)), "_icon", Widget<UISprite>("Icon", button.transform, new Vector3(0, 0, 0)) };
			foreach (string part in ButtonParts)
			{
				fields.Add(part);
				fields.Add(Object(part, button.transform, new Vector3(0, 0, 0)));
			}
			return Behaviour<HelmetThemeButton>(button, true, fields.ToArray());
		}

		private Camera Camera(string name, Vector3 position, bool orthographic)
		{
			Camera camera = Object(name, null, position).AddComponent<Camera>();
			camera.orthographic = orthographic;
			camera.orthographicSize = ScreenHeight / 2;
			camera.fieldOfView = 90;
			camera.pixelWidth = ScreenWidth;
			camera.pixelHeight = ScreenHeight;
			return camera;
		}

		private GameObject Object(string name, Transform parent, Vector3 localPosition)
		{
			GameObject obj = new GameObject(name);
			obj.transform.parent = parent;
			obj.transform.localPosition = localPosition;
			return obj;
		}

		private T Widget<T>(string name, Transform parent, Vector3 localPosition) where T : MonoBehaviour, new()
		{
			return Object(name, parent, localPosition).AddComponent<T>();
		}

		/// <summary>
		/// Adds a behaviour to an object, fills its fields, given as name and value pairs, and only
		/// then activates the object, when it should be active.
		/// </summary>
		private T Behaviour<T>(GameObject obj, bool active, params object[] fields) where T : MonoBehaviour, new()
		{
			obj.SetActive(false);
			T behaviour = obj.AddComponent<T>();
			_parts[behaviour] = new Dictionary<string, object>();
			for (int i = 0; i < fields.Length; i += 2)
			{
				SceneLoading.Fill(behaviour, (string)fields[i], fields[i + 1]);
				_parts[behaviour][(string)fields[i]] = fields[i + 1];
			}
			obj.SetActive(active);
			scripted.Add(obj);
			return behaviour;
		}
	}
}
