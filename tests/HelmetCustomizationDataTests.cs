/*
 * Checks how a helm's theme state is read from and written back to one saved string of the form
 * helm=theme#flags,theme#flags;helm=..., where the three flags are owned, active and seen in that
 * order. Parsing logs and skips bad parts. The setters create or update entries and mark the data
 * dirty. ToSerializedString writes helms and themes back in the order they were first added.
 */
using Xunit;
using Helm = Helmets.HelmType;
using Theme = HelmetThemes.ThemeIdentifier;

namespace Tests
{
	public class HelmetCustomizationDataTests
	{
		[Fact]
		public void SavedStringIsParsedAndWrittenBack()
		{
			// The flags read owned:active:seen, so skullfireTheme1 is owned, active and seen,
			// skullfireTheme02 is only seen, and romeTheme01 is owned but not yet seen.
			string saved = "skullfire=skullfireTheme1#True:True:True,skullfireTheme02#False:False:True;rome=romeTheme01#True:False:False";
			HelmetCustomizationData data = new HelmetCustomizationData(saved);

			Assert.True(data.IsThemeOwned(Helm.skullfire, Theme.skullfireTheme1));
			Assert.True(data.IsThemeActive(Helm.skullfire, Theme.skullfireTheme1));
			Assert.False(data.IsThemeOwned(Helm.skullfire, Theme.skullfireTheme02));
			Assert.True(data.HasThemeBeenSeen(Helm.skullfire, Theme.skullfireTheme02));
			Assert.True(data.IsThemeOwned(Helm.rome, Theme.romeTheme01));
			Assert.False(data.HasThemeBeenSeen(Helm.rome, Theme.romeTheme01));
			// A helm that is absent from the string owns nothing.
			Assert.False(data.IsThemeOwned(Helm.miami, Theme.miamiTheme1));
			// Loading alone leaves the data clean, and the unchanged string comes back out
			// exactly.
			Assert.False(data.IsDirty);
			Assert.Equal(saved, data.ToSerializedString());
		}

		[Fact]
		public void MalformedSegmentsAreLoggedAndSkipped()
		{
			HelmetCustomizationData data = null;
			// Each bad part is dropped on its own: an unknown helm, a segment with no equals sign,
			// and a theme with only two flag values. ROME still loads as rome, so helm names match
			// regardless of case.
			string logs = Support.Logs(() => data = new HelmetCustomizationData("nohelm=x#True:True:True;noequals;ROME=romeTheme01#True:False:False,romeTheme02#True:True;miami=miamiTheme1#True:True:True"));

			Assert.Contains("HelmetCustomizationData parse failed", logs);
			Assert.Contains("Incorrect number of values for a specific theme.", logs);
			Assert.True(data.IsThemeOwned(Helm.rome, Theme.romeTheme01));
			Assert.False(data.IsThemeOwned(Helm.rome, Theme.romeTheme02));
			Assert.True(data.IsThemeActive(Helm.miami, Theme.miamiTheme1));
			// Written back, the kept helm name is lower case and only the valid themes remain.
			Assert.Equal("rome=romeTheme01#True:False:False;miami=miamiTheme1#True:True:True", data.ToSerializedString());
		}

		[Fact]
		public void MoreThanTwoThemesOrNoneLeaveTheHelmWithoutData()
		{
			HelmetCustomizationData data = null;
			// Rome lists three themes and skullfire lists none.
			string logs = Support.Logs(() => data = new HelmetCustomizationData("rome=romeTheme01#True:True:True,romeTheme02#True:True:True,romeTheme01#True:True:True;skullfire="));

			Assert.Contains("Incorrect number of themes for a specific helm.", logs);
			Assert.False(data.IsThemeOwned(Helm.rome, Theme.romeTheme01));
			// Both helms keep a key with nothing after the equals sign.
			Assert.Equal("rome=;skullfire=", data.ToSerializedString());
			data.SetThemeSeen(Helm.rome, Theme.romeTheme01);
			data.SetThemeAcquired(Helm.skullfire, Theme.skullfireTheme1);
			// Setting seen on an empty helm adds an unowned, seen entry, while acquiring adds an
			// owned, seen one.
			Assert.Equal("rome=romeTheme01#False:False:True;skullfire=skullfireTheme1#True:False:True", data.ToSerializedString());
		}

		[Fact]
		public void AcquiringKeepsTheFlagsAndANewEntryIsOwnedAndSeen()
		{
			HelmetCustomizationData data = new HelmetCustomizationData("rome=romeTheme01#False:False:False");
			// Acquiring an existing entry sets only owned, so romeTheme01 stays inactive and
			// unseen and becomes True:False:False.
			data.SetThemeAcquired(Helm.rome, Theme.romeTheme01);
			data.SetThemeAcquired(Helm.rome, Theme.romeTheme02);
			data.SetThemeAcquired(Helm.miami, Theme.miamiTheme1);

			Assert.True(data.IsDirty);
			Assert.Equal("rome=romeTheme01#True:False:False,romeTheme02#True:False:True;miami=miamiTheme1#True:False:True", data.ToSerializedString());
		}

		[Fact]
		public void ActivatingNeedsOwnership()
		{
			HelmetCustomizationData data = new HelmetCustomizationData("rome=romeTheme01#True:False:True,romeTheme02#False:False:True");
			data.SetThemeActive(Helm.rome, Theme.romeTheme01, true);
			// Both calls are refused and logged: romeTheme02 is listed but not owned, and miami
			// has no entry at all.
			string logs = Support.Logs(() =>
			{
				data.SetThemeActive(Helm.rome, Theme.romeTheme02, true);
				data.SetThemeActive(Helm.miami, Theme.miamiTheme1, true);
			});

			Assert.True(data.IsThemeActive(Helm.rome, Theme.romeTheme01));
			Assert.False(data.IsThemeActive(Helm.rome, Theme.romeTheme02));
			Assert.False(data.IsThemeActive(Helm.miami, Theme.miamiTheme1));
			Assert.Contains("Theme id romeTheme02 for helm rome is not owned", logs);
			Assert.Contains("Theme id miamiTheme1 for helm miami is not owned", logs);
		}

		[Fact]
		public void SeeingCreatesAnEntryThatIsNotOwned()
		{
			HelmetCustomizationData data = new HelmetCustomizationData(null);
			data.SetThemeSeen(Helm.rome, Theme.romeTheme02);
			data.SetThemeSeen(Helm.rome, Theme.romeTheme01);
			// Acquiring after seeing updates the entry in place, so romeTheme01 keeps its second
			// position.
			data.SetThemeAcquired(Helm.rome, Theme.romeTheme01);
			data.SetThemeSeen(Helm.rome, Theme.romeTheme01);

			Assert.Equal("rome=romeTheme02#False:False:True,romeTheme01#True:False:True", data.ToSerializedString());
		}

		[Fact]
		public void NoneIsRefused()
		{
			HelmetCustomizationData data = new HelmetCustomizationData(null);
			string logs = Support.Logs(() =>
			{
				// Each setter refuses NONE with its own message, so nothing is stored and the data
				// stays clean.
				data.SetThemeAcquired(Helm.rome, Theme.NONE);
				data.SetThemeActive(Helm.rome, Theme.NONE, true);
				data.SetThemeSeen(Helm.rome, Theme.NONE);
			});

			Assert.Contains("Trying to acquire an invalid theme.", logs);
			Assert.Contains("Trying to activate an invalid theme.", logs);
			Assert.Contains("Trying to set an invalid theme as seen.", logs);
			Assert.False(data.IsDirty);
			Assert.Equal(string.Empty, data.ToSerializedString());
		}

		[Fact]
		public void NewUnseenThemesAreCountedUntilSeen()
		{
			HelmetCustomizationData data = new HelmetCustomizationData("rome=romeTheme02#False:False:True");

			// Only romeTheme02 is seen here, yet rome counts as all seen, skullfire does not and
			// miami does, so the saved string alone does not decide which themes count as new.
			Assert.Equal(2, data.GetNumberOfNewUnseenHelmThemes());
			Assert.True(data.AreAllNewThemesSeenForHelm(Helm.rome));
			Assert.False(data.AreAllNewThemesSeenForHelm(Helm.skullfire));
			Assert.True(data.AreAllNewThemesSeenForHelm(Helm.miami));
			Assert.True(data.DoesHelmHaveThemes(Helm.miami));
			// The normal helm has no themes.
			Assert.False(data.DoesHelmHaveThemes(Helm.normal));
		}
	}
}
