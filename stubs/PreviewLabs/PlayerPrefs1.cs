// Stand-in for the outside PreviewLabs.PlayerPrefs1 store, written from GameData's calls: values
// live in memory, and Flush writes them to PlayerPrefs1.txt in the working directory, one
// "key<TAB>value" a line, read back on first use in the next run.
using System.Collections.Generic;
using System.IO;

namespace PreviewLabs
{
	public static class PlayerPrefs1
	{
		const string FileName = "PlayerPrefs1.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, int>();
				if (File.Exists(FileName))
				{
					foreach (string line in File.ReadAllLines(FileName))
					{
						int tab = line.LastIndexOf('\t');
						int value;
						if (tab > 0 && int.TryParse(line.Substring(tab + 1), out value))
						{
							values[line.Substring(0, tab)] = value;
						}
					}
				}
			}
			return values;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Values()[key] = value; }
		public static bool GetBool(string key) { return GetInt(key, 0) != 0; }
		public static void SetBool(string key, bool value) { SetInt(key, value ? 1 : 0); }
		public static void DeleteAll() { Values().Clear(); }

		public static void Flush()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values())
			{
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(FileName, lines);
		}
	}
}
