using System;
using System.IO;
using System.Reflection;
using PreviewLabs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs in a new working directory, so PlayerPrefs1.txt starts empty.
/// </summary>
static class Prefs
{
	public static void Fresh()
	{
		string dir = Path.Combine(Path.GetTempPath(), "golf-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.CurrentDirectory = dir;
		Reload();
	}

	/// <summary>As at the next start of the program: the store is read again from its file.</summary>
	public static void Reload()
	{
		typeof(PlayerPrefs1).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameData.init();
	}
}
