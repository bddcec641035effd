/*
 * Checks the badges and placement of the per-helm overlays on the helm screen. Each test loads a
 * save, builds a scene and inits each overlay with three things: its index, the helm at that place
 * in Helmets.helmOrder, and the matching tracker. Overlay therefore finds a helm's overlay by that
 * same order.
 */
using System;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HelmetOverlayHelperTests
	{
		/// <summary>
		/// In this save the player wears bouncer, owns bouncer and lowrider, has seen the
		/// customization popup and has no theme data.
		/// </summary>
		private const string Save = "{\"currentHelmet\":\"bouncer\",\"unlockedHelmets\":[\"bouncer\",\"lowrider\"],\"hasShownHelmetCustmoizationPopup\":true,\"helmetCustomizationData\":\"\"}";

		/// <summary>
		/// A scene whose overlays are inited, as the helm screen does, for the player of this save.
		/// </summary>
		private static Scene InitedScene(string save)
		{
			Support.NewPlayer(save);
			Scene scene = new Scene();
			for (int i = 0; i < scene.overlays.Count; i++)
			{
				scene.overlays[i].Init(i, Helmets.helmOrder[i], scene.trackers[i]);
			}
			return scene;
		}

		private static HelmetOverlayHelper Overlay(Scene scene, Helmets.HelmType helm)
		{
			return scene.overlays[Helmets.helmOrder.IndexOf(helm)];
		}

		[Fact]
		public void BadgesFollowThePlayersHelms()
		{
			Scene scene = InitedScene(Save);

			// Each helm shows one badge: gift, limited, selected for the worn helm, owned for
			// another unlocked helm, and new for skullfire, whose themes are unseen.
			Assert.Equal(new[] { "gift" }, scene.Badges(Overlay(scene, Helmets.HelmType.starhelm)));
			Assert.Equal(new[] { "limited" }, scene.Badges(Overlay(scene, Helmets.HelmType.snowhelm)));
			Assert.Equal(new[] { "selected" }, scene.Badges(Overlay(scene, Helmets.HelmType.bouncer)));
			Assert.Equal(new[] { "owned" }, scene.Badges(Overlay(scene, Helmets.HelmType.lowrider)));
			Assert.Equal(new[] { "new" }, scene.Badges(Overlay(scene, Helmets.HelmType.skullfire)));
		}

		[Fact]
		public void NewThemesShowNoBadgeOnAFreshInstall()
		{
			Scene scene = InitedScene(null);

			// With no save the popup is not marked as shown, and skullfire shows limited instead
			// of new.
			Assert.Equal(new[] { "limited" }, scene.Badges(Overlay(scene, Helmets.HelmType.skullfire)));
		}

		[Fact]
		public void UpdateTurnsLimitedOffOnceTheHelmIsUnlocked()
		{
			Scene scene = InitedScene(Save);
			HelmetOverlayHelper snowhelm = Overlay(scene, Helmets.HelmType.snowhelm);
			// Swapping lowrider for snowhelm in the save and reloading the player is enough,
			// because Update rereads the player and replaces limited with owned.
			Support.NewPlayer(Save.Replace("\"lowrider\"", "\"snowhelm\""));
			snowhelm.gameObject.SendMessage("Update");

			Assert.Equal(new[] { "owned" }, scene.Badges(snowhelm));
		}

		[Fact]
		public void SelectedInMenuTakesOffLimitedAndGift()
		{
			Scene scene = InitedScene(Save);
			// Selecting a helm in the menu clears both its limited and its gift badge, leaving
			// none.
			Overlay(scene, Helmets.HelmType.starhelm).SelectedInMenu();
			Overlay(scene, Helmets.HelmType.snowhelm).SelectedInMenu();

			Assert.Empty(scene.Badges(Overlay(scene, Helmets.HelmType.starhelm)));
			Assert.Empty(scene.Badges(Overlay(scene, Helmets.HelmType.snowhelm)));
		}

		[Fact]
		public void LateUpdatePlacesTheOverlaysOnceTheDistanceChanges()
		{
			Scene scene = InitedScene(Save);
			HelmetOverlayHelper overlay = scene.overlays[1];
			Transform top = scene.Part<Transform>(overlay, "topOverlay");
			Transform bottom = scene.Part<Transform>(overlay, "bottomOverlay");

			// The tracker 4 units right and 2 down, 10 before the clip camera, is 128 pixels right
			// and 64 down, and so is the overlay on the one-unit-a-pixel overlay camera.
			overlay.currentDistFromCenter = 0;
			overlay.gameObject.SendMessage("LateUpdate");
			Support.AssertAt(new Vector3(128, 110, 0), top.localPosition);
			Support.AssertAt(new Vector3(128, -64, 0), bottom.localPosition);

			// Moving the tracker while the distance stays 0 leaves the overlay where it was, so
			// positions are only recomputed when currentDistFromCenter changes.
			scene.trackers[1].position = new Vector3(2000, 0, 10);
			overlay.gameObject.SendMessage("LateUpdate");
			Support.AssertAt(new Vector3(128, -64, 0), bottom.localPosition);

			// As the distance grows from 0 to 0.5 to 3, the top overlay's height drops from 110 to
			// 105 to 100.
			overlay.currentDistFromCenter = 0.5f;
			overlay.gameObject.SendMessage("LateUpdate");
			Support.AssertAt(new Vector3(0, 105, 0), top.localPosition);
			Support.AssertAt(new Vector3(0, 0, 0), bottom.localPosition);

			overlay.currentDistFromCenter = 3;
			overlay.gameObject.SendMessage("LateUpdate");
			Assert.Equal(100, top.localPosition.y, 3);
		}

		[Fact]
		public void ResumingRaisesOnApplicationResumed()
		{
			Scene scene = InitedScene(Save);
			int resumed = 0;
			Action count = () => resumed++;
			UIScreenController.OnApplicationResumed += count;
			// The event is static, so the handler is removed in finally even if the pause throws,
			// which keeps later tests from being counted.
			try
			{
				scene.screens.gameObject.SendMessage("OnApplicationPause", false);
			}
			finally
			{
				UIScreenController.OnApplicationResumed -= count;
			}
			// Resuming, which is a pause of false, raises the event once.
			Assert.Equal(1, resumed);
		}
	}
}
