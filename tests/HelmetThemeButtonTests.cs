/*
 * Checks the helm theme button. InitButton sets its icon, colours and index, and pressing raises
 * OnPress with that index and hides the new bubble. SetCurrentState chooses which circle shows.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HelmetThemeButtonTests
	{
		[Fact]
		public void PressRaisesOnPressWithTheIndexAndHidesTheNewBubble()
		{
			Scene scene = new Scene();
			HelmetThemeButton button = scene.themeButtons[0];
			Color32 background = new Color32(1, 2, 3, 255);
			button.InitButton("icon_upgrade_speed_up", background, new Color32(4, 5, 6, 255), 1);
			// A null icon name keeps the earlier sprite, while the icon colour still changes to
			// the new one.
			button.InitButton(null, background, new Color32(7, 8, 9, 255), 1);
			button.setActiveBubles(true, true);
			int pressed = -1;
			button.OnPress += index => pressed = index;
			// Pressing leaves the gift bubble shown but hides the new one.
			button.gameObject.SendMessage("ButtonPressed");

			Assert.Equal(1, pressed);
			Assert.Equal("icon_upgrade_speed_up", scene.Part<UISprite>(button, "_icon").spriteName);
			Assert.Equal(new Color32(7, 8, 9, 255), scene.Part<UISprite>(button, "_icon").color);
			Assert.Equal(background, scene.Part<UISprite>(button, "_background").color);
			Assert.True(scene.Part<GameObject>(button, "giftBuble").activeSelf);
			Assert.False(scene.Part<GameObject>(button, "newBuble").activeSelf);
		}

		[Fact]
		public void CurrentStateShowsAtMostOneCircle()
		{
			Scene scene = new Scene();
			HelmetThemeButton button = scene.themeButtons[1];
			GameObject selected = scene.Part<GameObject>(button, "selectedCircle");
			GameObject owned = scene.Part<GameObject>(button, "ownedCircle");

			button.SetCurrentState(HelmetThemeButton.ThemeState.OwnedAndActive);
			Assert.True(selected.activeSelf);
			Assert.False(owned.activeSelf);
			button.SetCurrentState(HelmetThemeButton.ThemeState.OwnedAndInactive);
			Assert.False(selected.activeSelf);
			Assert.True(owned.activeSelf);
			// NotOwned hides both circles, while each of the other two states shows exactly one.
			button.SetCurrentState(HelmetThemeButton.ThemeState.NotOwned);
			Assert.False(selected.activeSelf);
			Assert.False(owned.activeSelf);
		}
	}
}
