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
		/// drops the loaded player so that the next use loads it.
		/// </summary>
		public static string NewPlayer(string save)
		{
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Application.persistentDataPath);
			if (save != null)
			{
				File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerInfo.txt"), save);
			}
			typeof(PlayerInfo).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			return Path.Combine(Application.persistentDataPath, "PlayerInfo.txt");
		}
	}
}
