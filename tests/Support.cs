using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static tables and singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	internal static class Support
	{
		/// <summary>
		/// Runs the action and returns what it logged to standard error.
		/// </summary>
		public static string Logs(Action action)
		{
			TextWriter error = Console.Error;
			StringWriter capture = new StringWriter();
			Console.SetError(capture);
			try
			{
				action();
			}
			finally
			{
				Console.SetError(error);
			}
			return capture.ToString();
		}

		/// <summary>
		/// Points the player's save at a new folder, holding the given save when there is one, and
		/// drops the loaded player so that the next use loads it. Returns the save's path.
		/// </summary>
		public static string NewPlayer(string save)
		{
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Application.persistentDataPath);
			string path = Path.Combine(Application.persistentDataPath, "PlayerInfo.txt");
			if (save != null)
			{
				File.WriteAllText(path, save);
			}
			ReloadPlayer();
			return path;
		}

		/// <summary>
		/// Drops the loaded player, so that the next use loads the save again.
		/// </summary>
		public static void ReloadPlayer()
		{
			typeof(PlayerInfo).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}

		public static void AssertAt(Vector3 expected, Vector3 actual)
		{
			Assert.Equal(expected.x, actual.x, 3);
			Assert.Equal(expected.y, actual.y, 3);
			Assert.Equal(expected.z, actual.z, 3);
		}
	}
}
