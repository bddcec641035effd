/*
 * Drives the helm customization popup through a test scene's screen controller. Showing the popup
 * fills its labels, colours and four 3D models. OK hides it and opens the helm screen, and a later
 * pause saves that the popup was shown. The models are made once and kept under the scene's
 * anchor, so reopening the popup reactivates them.
 */
using System.Collections.Generic;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HelmetCustomizationPopupTests
	{
		[Fact]
		public void ShowSetsTheTextsAndColoursAndPlacesTheModelsOverTheGlows()
		{
			// With no save, the player starts as a fresh install.
			Support.NewPlayer(null);
			Scene scene = new Scene();
			scene.screens.ShowPopup("HelmetCustomizationPopup");

			Assert.True(scene.popup.gameObject.activeSelf);
			Assert.Equal("Customize your helm!", scene.Part<UILabel>(scene.popup, "title1").text);
			Assert.Equal("Each helm theme gives a power of its own", scene.Part<UILabel>(scene.popup, "title2").text);
			Assert.Equal("Hero Teleport", scene.Part<UILabel>(scene.popup, "helm1Power").text);
			Assert.Equal("Hero Super Jump", scene.Part<UILabel>(scene.popup, "helm2Power").text);
			Assert.Equal(GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_FOOTER_COLOR, scene.Part<UISprite>(scene.popup, "container1").color);
			Assert.Equal(GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_CONTAINER_COLOR, scene.Part<UISprite>(scene.popup, "container3").color);
			Assert.Equal(GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_FOOTER_COLOR, scene.Part<UISprite>(scene.popup, "container3Footer").color);
			Assert.Equal(GlobalColors.HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_CONTAINER_COLOR_LIGHT, scene.Part<UISprite[]>(scene.popup, "lightRays")[1].color);

			// A glow 100 pixels above the middle and x pixels beside it sits, 3 units before the
			// 3D camera that sees 90 degrees over 640 pixels, at 3/320 of those pixels.
			List<Transform> models = new List<Transform>();
			foreach (Transform model in scene.anchor.transform)
			{
				models.Add(model);
			}
			// The models sit under the anchor in this order, one per glow.
			Assert.Equal(new[] { "helmModel", "theme1Model", "theme2Model", "bothThemesModel" }, models.ConvertAll(model => model.gameObject.name));
			// An x of -2.8125 is -300 pixels times 3/320, so the four models' x values put them at
			// -300, -100, 100 and 300 pixels. A y of 0.9375 is 100 pixels, and the later models
			// sit higher by 4 and 11 units.
			Support.AssertAt(new Vector3(-2.8125f, 0.9375f, 3), models[0].localPosition);
			Support.AssertAt(new Vector3(-0.9375f, 4.9375f, 3), models[1].localPosition);
			Support.AssertAt(new Vector3(0.9375f, 4.9375f, 3), models[2].localPosition);
			Support.AssertAt(new Vector3(2.8125f, 11.9375f, 3), models[3].localPosition);
			Assert.Equal(Quaternion.Euler(new Vector3(35, -120, 49)), models[0].localRotation);
			Assert.Equal(Quaternion.Euler(new Vector3(31, -119, 45.5f)), models[2].localRotation);
			Support.AssertAt(new Vector3(20, 20, 20), models[1].localScale);
			Support.AssertAt(new Vector3(29, 29, 29), models[3].localScale);
			// Every child of the both-themes model is put on the model layer, not just its root.
			foreach (Transform part in models[3])
			{
				Assert.Equal(Scene.ModelLayer, part.gameObject.layer);
			}
		}

		[Fact]
		public void OKClosesThePopupAndOpensHelmScreen()
		{
			string save = Support.NewPlayer(null);
			// These flags are static, so they are cleared first to show that OK is what sets them.
			HelmScreen.forceCenterOnSpecificHelm = false;
			HelmScreen.comingFromHelmetCustomizationPopup = false;
			Scene scene = new Scene();
			scene.screens.ShowPopup("HelmetCustomizationPopup");
			scene.popup.gameObject.SendMessage("OKClicked");

			// Closing hides the popup and each of its models.
			Assert.False(scene.popup.gameObject.activeSelf);
			foreach (Transform model in scene.anchor.transform)
			{
				Assert.False(model.gameObject.activeSelf);
			}
			Assert.True(scene.helmScreen.gameObject.activeSelf);
			Assert.True(HelmScreen.forceCenterOnSpecificHelm);
			Assert.True(HelmScreen.comingFromHelmetCustomizationPopup);
			Assert.False(scene.screens.ignoreLastPopupClosed);

			// Pausing writes the save, which now records the popup as shown.
			scene.screens.gameObject.SendMessage("OnApplicationPause", true);
			Assert.Contains("\"hasShownHelmetCustmoizationPopup\":true", File.ReadAllText(save));
		}

		[Fact]
		public void ReopeningReusesTheModels()
		{
			Support.NewPlayer(null);
			Scene scene = new Scene();
			scene.screens.ShowPopup("HelmetCustomizationPopup");
			scene.screens.ClosePopup(null);
			scene.screens.ShowPopup("HelmetCustomizationPopup");

			int count = 0;
			foreach (Transform model in scene.anchor.transform)
			{
				Assert.True(model.gameObject.activeSelf);
				count++;
			}
			// There are still four models after reopening, so the second show adds none and
			// reactivates the first ones.
			Assert.Equal(4, count);
		}
	}
}
