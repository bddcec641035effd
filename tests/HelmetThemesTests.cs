/*
 * Checks the static helm theme table. It covers looking up a theme by helm and menu position, and
 * naming a helm's power by its theme. It also covers VerifyData's check that UI orders are not
 * repeated within a helm.
 */
using System.Collections.Generic;
using Xunit;

namespace Tests
{
	public class HelmetThemesTests
	{
		[Fact]
		public void ThemeIdentifierFollowsTheMenuPosition()
		{
			Assert.Equal(HelmetThemes.ThemeIdentifier.romeTheme01, HelmetThemes.GetThemeIdentifier(Helmets.HelmType.rome, 0));
			Assert.Equal(HelmetThemes.ThemeIdentifier.romeTheme02, HelmetThemes.GetThemeIdentifier(Helmets.HelmType.rome, 1));
		}

		[Fact]
		public void ThemeIdentifierForANegativeIndexOrAHelmWithoutThemes()
		{
			// A negative index is logged and still yields herohelmTheme01 rather than NONE.
			string logs = Support.Logs(() => Assert.Equal(HelmetThemes.ThemeIdentifier.herohelmTheme01, HelmetThemes.GetThemeIdentifier(Helmets.HelmType.rome, -1)));
			Assert.Contains("smaller than 0", logs);
			// A helm without themes gives NONE, as does an index past rome's two themes.
			Assert.Equal(HelmetThemes.ThemeIdentifier.NONE, HelmetThemes.GetThemeIdentifier(Helmets.HelmType.normal, 0));
			Assert.Equal(HelmetThemes.ThemeIdentifier.NONE, HelmetThemes.GetThemeIdentifier(Helmets.HelmType.rome, 2));
		}

		[Fact]
		public void HelmPowerNameIsTheThemeTitle()
		{
			Assert.Equal("Rome Speed Up", HelmetThemes.GetHelmPowerName(Helmets.HelmType.rome, Helmet.HelmAbility.HighSpeed));
		}

		[Fact]
		public void HelmPowerNameMissesAreLoggedAndEmpty()
		{
			string logs = Support.Logs(() =>
			{
				// Each miss returns an empty string and logs which case failed: rome has no theme
				// with Glider, and normal has no themes at all.
				Assert.Equal(string.Empty, HelmetThemes.GetHelmPowerName(Helmets.HelmType.rome, Helmet.HelmAbility.Glider));
				Assert.Equal(string.Empty, HelmetThemes.GetHelmPowerName(Helmets.HelmType.normal, Helmet.HelmAbility.Glider));
			});
			Assert.Contains("No helm theme of type rome", logs);
			Assert.Contains("No helm themes exist for helm type: normal", logs);
		}

		[Fact]
		public void VerifyDataLogsARepeatedUIOrder()
		{
			Assert.Equal(string.Empty, Support.Logs(HelmetThemes.VerifyData));
			// Two default themes share the same UIOrder, which VerifyData reports, whereas the
			// shipped table logs nothing.
			HelmetThemes.helmetCustomThemes.Add(Helmets.HelmType.panda, new List<HelmetThemes.HelmetTheme> { new HelmetThemes.HelmetTheme(), new HelmetThemes.HelmetTheme() });
			try
			{
				Assert.Contains("UIOrder is repeated in themes for helm: panda", Support.Logs(HelmetThemes.VerifyData));
			}
			finally
			{
				// The table is static, so panda is removed even if the assert fails.
				HelmetThemes.helmetCustomThemes.Remove(Helmets.HelmType.panda);
			}
		}
	}
}
