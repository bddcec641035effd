/*
 * Checks the player singleton, which is loaded from the save file that Support.NewPlayer points it
 * at. It covers the defaults with no save and reading a save's helm and theme data. It also covers
 * writing changes back when the app pauses, so that a reload sees them.
 */
using Example;
using Xunit;

namespace Tests
{
	public class PlayerInfoTests
	{
		[Fact]
		public void NoSaveIsAFreshInstall()
		{
			Support.NewPlayer(null);
			PlayerInfo player = PlayerInfo.Instance;

			// Without a save, the player wears normal, owns only normal and has no theme data.
			Assert.True(player.isFreshInstall);
			Assert.False(player.hasShownHelmetCustmoizationPopup);
			Assert.Equal(Helmets.HelmType.normal, player.currentHelmet);
			Assert.True(player.isHelmetUnlocked(Helmets.HelmType.normal));
			Assert.False(player.isHelmetUnlocked(Helmets.HelmType.starhelm));
			Assert.Equal(string.Empty, player.HelmetCustomizationData.ToSerializedString());
		}

		[Fact]
		public void SaveLoadsAndPausingWritesBackWhatChanged()
		{
			Support.NewPlayer("{\"currentHelmet\":\"rome\",\"unlockedHelmets\":[\"rome\"],\"hasShownHelmetCustmoizationPopup\":false,\"helmetCustomizationData\":\"rome=romeTheme01#True:True:True\"}");
			PlayerInfo player = PlayerInfo.Instance;
			Assert.False(player.isFreshInstall);
			Assert.Equal(Helmets.HelmType.rome, player.currentHelmet);
			Assert.True(player.isHelmetUnlocked(Helmets.HelmType.rome));
			Assert.False(player.isHelmetUnlocked(Helmets.HelmType.miami));
			Assert.True(player.HelmetCustomizationData.IsThemeActive(Helmets.HelmType.rome, HelmetThemes.ThemeIdentifier.romeTheme01));

			// These in-memory changes, including a newly acquired theme, are what the pause must
			// write.
			player.currentHelmet = Helmets.HelmType.normal;
			player.hasShownHelmetCustmoizationPopup = true;
			player.HelmetCustomizationData.SetThemeAcquired(Helmets.HelmType.rome, HelmetThemes.ThemeIdentifier.romeTheme02);
			new Scene().screens.gameObject.SendMessage("OnApplicationPause", true);
			// Dropping the instance forces the next use to read the file that the pause wrote.
			Support.ReloadPlayer();
			player = PlayerInfo.Instance;

			Assert.Equal(Helmets.HelmType.normal, player.currentHelmet);
			Assert.True(player.hasShownHelmetCustmoizationPopup);
			// Rome stays unlocked though it is no longer worn, and the earlier active theme
			// survives next to the new one.
			Assert.True(player.isHelmetUnlocked(Helmets.HelmType.rome));
			Assert.True(player.HelmetCustomizationData.IsThemeOwned(Helmets.HelmType.rome, HelmetThemes.ThemeIdentifier.romeTheme02));
			Assert.True(player.HelmetCustomizationData.IsThemeActive(Helmets.HelmType.rome, HelmetThemes.ThemeIdentifier.romeTheme01));
		}
	}
}
