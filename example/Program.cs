using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Plays the engine's part, and that of the absent screens that call these controls: builds the
	/// scene, opens the customization popup when the player has not seen it, then runs a frame for
	/// each line of standard input and prints what the screen would show.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Last value printed under each line key. Frame prints a key only when its value differs
		/// from this, so the first frame prints every line.
		/// </summary>
		private static readonly Dictionary<string, string> _shown = new Dictionary<string, string>();

		public static void Main()
		{
			// Set before PlayerInfo.Instance is first read, so the save is read from and written
			// to the working directory, where the closing message points.
			Application.persistentDataPath = Directory.GetCurrentDirectory();
			Helmets.Load();
			HelmetThemes.VerifyData();
			Scene scene = new Scene();
			PlayerInfo player = PlayerInfo.Instance;
			// OK in the popup marks it shown, and pausing saves that flag, so a later run skips
			// the popup.
			if (!player.hasShownHelmetCustmoizationPopup)
			{
				scene.screens.ShowPopup("HelmetCustomizationPopup");
			}
			// If the current helm is not in helmOrder, centre is -1 and every distance becomes i +
			// 1. Otherwise, with the current helm at index 3, overlay 5 gets distance 2.
			int centre = Helmets.helmOrder.IndexOf(player.currentHelmet);
			for (int i = 0; i < scene.overlays.Count; i++)
			{
				// Overlay i is paired with helm i in menu order and with tracker i. This needs
				// helmOrder to hold at least as many entries as there are overlays.
				scene.overlays[i].Init(i, Helmets.helmOrder[i], scene.trackers[i]);
				scene.overlays[i].currentDistFromCenter = Math.Abs(i - centre);
			}
			Dictionary<string, Action> clicks = new Dictionary<string, Action>();
			clicks.Add("OK", () =>
			{
				// OK reaches the popup only while it is open.
				if (scene.popup.gameObject.activeSelf)
				{
					scene.popup.gameObject.SendMessage("OKClicked");
				}
			});
			InitThemeButtons(scene, player, clicks);

			int frame = 0;
			string line;
			Frame(scene, frame);
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				KeyCode key;
				// Every input line begins a frame with no key held. A key line then begins it
				// again with that key.
				Input.BeginFrame();
				if (line.StartsWith("click ") && clicks.ContainsKey(line.Substring(6)))
				{
					clicks[line.Substring(6)]();
				}
				else if (line == "pause" || line == "resume")
				{
					Send(scene, "OnApplicationPause", line == "pause");
				}
				else if (Enum.TryParse(line, true, out key) && Enum.IsDefined(key))
				{
					Input.BeginFrame(key);
				}
				else if (line.Length > 0)
				{
					Console.WriteLine("? " + line + ": a key (A to Z), click NAME (" + string.Join(", ", clicks.Keys) + "), pause or resume");
				}
				// A frame runs for every line, including empty and unknown ones.
				Frame(scene, ++frame);
			}
			// Pausing at the end of input is what writes the save.
			Send(scene, "OnApplicationPause", true);
			Console.WriteLine("saved " + Path.Combine(Application.persistentDataPath, "PlayerInfo.txt"));
		}

		/// <summary>
		/// As the helm screen does: a button for each theme of the current helm, in menu order, that
		/// prints the theme its index names when pressed.
		/// </summary>
		private static void InitThemeButtons(Scene scene, PlayerInfo player, Dictionary<string, Action> clicks)
		{
			Helmets.HelmType helm = player.currentHelmet;
			List<HelmetThemes.HelmetTheme> themes;
			HelmetThemes.helmetCustomThemes.TryGetValue(helm, out themes);
			foreach (HelmetThemeButton button in scene.themeButtons)
			{
				button.gameObject.SetActive(themes != null);
			}
			if (themes == null)
			{
				return;
			}
			foreach (HelmetThemes.HelmetTheme theme in themes)
			{
				// uiOrder picks the button slot. A uiOrder at or past themeButtons.Count throws
				// here.
				HelmetThemeButton button = scene.themeButtons[(int)theme.uiOrder];
				bool owned = player.HelmetCustomizationData.IsThemeOwned(helm, theme.identifier);
				button.InitButton(theme.iconName, theme.buttonBgColor, theme.buttonIconColor, (int)theme.uiOrder);
				button.setActiveBubles(theme.unlockType == Helmets.UnlockType.free && !owned, theme.isNewInThisUpdate && !player.HelmetCustomizationData.HasThemeBeenSeen(helm, theme.identifier));
				button.SetCurrentState(!owned ? HelmetThemeButton.ThemeState.NotOwned : player.HelmetCustomizationData.IsThemeActive(helm, theme.identifier) ? HelmetThemeButton.ThemeState.OwnedAndActive : HelmetThemeButton.ThemeState.OwnedAndInactive);
				Helmet.HelmAbility power = theme.power;
				button.OnPress += index => Console.WriteLine("pressed theme " + HelmetThemes.GetThemeIdentifier(helm, index) + ": " + HelmetThemes.GetHelmPowerName(helm, power));
				// Click names are the buttons' object names. Add throws if one repeats, or if a
				// name is "OK".
				clicks.Add(button.gameObject.name, () => button.gameObject.SendMessage("ButtonPressed"));
			}
		}

		/// <summary>
		/// Sends an engine message to every active object that carries a script.
		/// </summary>
		private static void Send(Scene scene, string message, object value)
		{
			foreach (GameObject obj in scene.scripted)
			{
				if (!obj.activeSelf)
				{
					continue;
				}
				// null means the message goes with no argument. Resume still carries false.
				if (value == null)
				{
					obj.SendMessage(message);
				}
				else
				{
					obj.SendMessage(message, value);
				}
			}
		}

		/// <summary>
		/// Runs the frame's Update and LateUpdate, then prints what the screen shows: on the first
		/// frame all of it, then what changed.
		/// </summary>
		private static void Frame(Scene scene, int frame)
		{
			// Update runs before LateUpdate, as the engine orders them. Overlays place themselves
			// in LateUpdate, after the trackers have moved.
			Send(scene, "Update", null);
			Send(scene, "LateUpdate", null);
			List<KeyValuePair<string, string>> lines = new List<KeyValuePair<string, string>>();
			lines.Add(Line("screen", scene.helmScreen.gameObject.activeSelf ? "HelmScreen" : "none"));
			lines.Add(Line("popup", scene.popup.gameObject.activeSelf ? "HelmetCustomizationPopup" : "none"));
			if (scene.popup.gameObject.activeSelf)
			{
				List<string> labels = new List<string>();
				foreach (string label in Scene.PopupLabels)
				{
					labels.Add("\"" + scene.Part<UILabel>(scene.popup, label).text + "\"");
				}
				lines.Add(Line("popup labels", string.Join(" ", labels)));
			}
			foreach (Transform model in scene.anchor.transform)
			{
				lines.Add(Line("model " + model.gameObject.name, model.gameObject.activeSelf ? "at " + model.localPosition + " scale " + model.localScale : "hidden"));
			}
			foreach (HelmetOverlayHelper overlay in scene.overlays)
			{
				lines.Add(Line("helm " + overlay.GetHelmType(), "[" + string.Join(" ", scene.Badges(overlay)) + "] top " + scene.Part<Transform>(overlay, "topOverlay").localPosition + " bottom " + scene.Part<Transform>(overlay, "bottomOverlay").localPosition));
			}
			foreach (HelmetThemeButton button in scene.themeButtons)
			{
				List<string> parts = new List<string>();
				foreach (string part in Scene.ButtonParts)
				{
					if (scene.Part<GameObject>(button, part).activeSelf)
					{
						parts.Add(part);
					}
				}
				lines.Add(Line("button " + button.gameObject.name, button.gameObject.activeSelf ? scene.Part<UISprite>(button, "_icon").spriteName + " [" + string.Join(" ", parts) + "]" : "hidden"));
			}
			lines.Add(Line("boss text", scene.bossText.anim.playing ?? "none"));

			Console.WriteLine("frame " + frame);
			foreach (KeyValuePair<string, string> line in lines)
			{
				string shown;
				// A key that stops being listed keeps its last value and is never reported as
				// gone.
				if (!_shown.TryGetValue(line.Key, out shown) || shown != line.Value)
				{
					Console.WriteLine("  " + line.Key + ": " + line.Value);
					_shown[line.Key] = line.Value;
				}
			}
		}

		private static KeyValuePair<string, string> Line(string key, string value)
		{
			return new KeyValuePair<string, string>(key, value);
		}
	}
}
