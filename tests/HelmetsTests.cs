/*
 * Checks loading and saving the helm table, which is held as JSON in Resources/Text/Helm.txt.
 * Tests that rewrite the file go through LoadFrom. xUnit calls Dispose after each test, and it
 * writes the shipped text back and reloads it so later tests see the shipped helms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MiniJSONs;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test puts the shipped helm table back when it ends.
	/// </summary>
	public class HelmetsTests : IDisposable
	{
		private static readonly string HelmFile = Path.Combine(Application.dataPath, "Resources", "Text", "Helm.txt");
		/// <summary>
		/// Read when each test's instance is made, since xUnit makes a new instance for every test.
		/// </summary>
		private readonly string _shipped = File.ReadAllText(HelmFile);

		public void Dispose()
		{
			File.WriteAllText(HelmFile, _shipped);
			Helmets.Load();
		}

		private static bool LoadFrom(Dictionary<string, object> table)
		{
			// Each value is itself a helm's JSON string, nested inside the outer object.
			File.WriteAllText(HelmFile, Json.Serialize(table));
			return Helmets.Load();
		}

		[Fact]
		public void ShippedTableAndSavesLoadBack()
		{
			// Copied before loading, so the comparison checks the reload against what was there
			// before.
			Dictionary<Helmets.HelmType, Helmets.Helm> table = new Dictionary<Helmets.HelmType, Helmets.Helm>(Helmets.helmData);
			Assert.True(Helmets.Load());
			Assert.Equal(table, Helmets.helmData);

			// A Save followed by a Load must give back the same 42 helms.
			Assert.True(Helmets.Save());
			Assert.True(Helmets.Load());
			Assert.Equal(42, Helmets.helmData.Count);
			Assert.Equal(table, Helmets.helmData);
			Helmets.Helm bouncer = Helmets.helmData[Helmets.HelmType.bouncer];
			Assert.Equal(StringID.HOVERBOARDS_BOUNCER, bouncer.name);
			Assert.Equal("Jumphelm", bouncer.helmModelName);
			Assert.Equal(280000, bouncer.price);
			Assert.Equal(Helmets.UnlockType.coins, bouncer.unlockType);
			Assert.Equal(StringID.HOVERBOARDS_BOUNCER_DESCRIPTION, bouncer.description);
			Assert.Equal(42, Helmets.helmOrder.Count);
		}

		[Fact]
		public void HelmNamedTwiceOrNotAHelmFailsTheLoad()
		{
			string helm = Helmets.Helm.ToJson(Helmets.helmData[Helmets.HelmType.snowhelm]);
			string logs = Support.Logs(() =>
			{
				// The key 3 names the same helm as snowhelm, so the second key is a repeat and the
				// load fails. A single unknown helm name also fails the whole load.
				Assert.False(LoadFrom(new Dictionary<string, object> { { "3", helm }, { "snowhelm", helm } }));
				Assert.False(LoadFrom(new Dictionary<string, object> { { "nohelm", helm } }));
			});
			Assert.Contains("snowhelm has exist!", logs);
			Assert.Contains("nohelm is not a membor of HelmType!", logs);
		}

		[Fact]
		public void UnknownTextNameIsLoggedAndLeftAtItsDefault()
		{
			// An unlockType of 2 loads as coins.
			string bouncer = "{\"name\":\"NO_SUCH_TEXT\",\"helmModelName\":\"Jumphelm\",\"price\":280000,\"unlockType\":2,\"description\":\"HOVERBOARDS_BOUNCER_DESCRIPTION\"}";
			string normal = Helmets.Helm.ToJson(Helmets.helmData[Helmets.HelmType.normal]);
			string logs = Support.Logs(() => Assert.True(LoadFrom(new Dictionary<string, object> { { "bouncer", bouncer }, { "normal", normal } })));

			Assert.Contains("NO_SUCH_TEXT is not one of StringID!", logs);
			// An unknown text name is logged and left at StringID.NULL, yet the load succeeds and
			// the helm's other fields still load.
			Assert.Equal(StringID.NULL, Helmets.helmData[Helmets.HelmType.bouncer].name);
			Assert.Equal(280000, Helmets.helmData[Helmets.HelmType.bouncer].price);
			Assert.Equal(Helmets.UnlockType.coins, Helmets.helmData[Helmets.HelmType.bouncer].unlockType);
			Assert.Equal("Hoverhelm", Helmets.helmData[Helmets.HelmType.normal].helmModelName);
		}
	}
}
