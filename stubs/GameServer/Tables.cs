// Stand-in for the game's server: read access to the game's CSV tables under assets/ (plain files or plain-text bundles).

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
	/// <summary>
	/// Finds a table "t_x" as a file t_x.csv anywhere under the assets folder, or as an asset named t_x inside a
	/// plain-text bundle ("--- t_x" sections), and parses it the way the client does: line 0 names the columns,
	/// lines 1 and 2 are skipped, empty lines do not count, cells are split on ','. A missing table is empty:
	/// callers keep plain numbers of their own then.
	/// </summary>
	public static class Tables
	{
		static string _root;
		static readonly Dictionary<string, List<Dictionary<string, string>>> _cache = new Dictionary<string, List<Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase);
		static Dictionary<string, string> _texts;

		public static void Init(string assetsRoot)
		{
			_root = assetsRoot;
		}

		public static List<Dictionary<string, string>> Get(string name)
		{
			List<Dictionary<string, string>> rows;
			if (_cache.TryGetValue(name, out rows))
				return rows;
			rows = new List<Dictionary<string, string>>();
			string text = FindText(name);
			if (text != null)
			{
				List<string> lines = new List<string>();
				foreach (string l in text.Replace("\r", string.Empty).Split('\n'))
					if (l.Length > 0)
						lines.Add(l);
				if (lines.Count > 0)
				{
					string[] cols = lines[0].Split(',');
					for (int i = 3; i < lines.Count; i++)
					{
						string[] vals = lines[i].Split(',');
						Dictionary<string, string> row = new Dictionary<string, string>();
						for (int c = 0; c < cols.Length && c < vals.Length; c++)
							row[cols[c]] = vals[c];
						rows.Add(row);
					}
				}
			}
			_cache[name] = rows;
			return rows;
		}

		/// <summary>The first row whose column equals value (as an int), or null.</summary>
		public static Dictionary<string, string> Row(string table, string column, int value)
		{
			foreach (Dictionary<string, string> row in Get(table))
				if (Int(row, column, int.MinValue) == value)
					return row;
			return null;
		}

		public static int Int(Dictionary<string, string> row, string column, int fallback)
		{
			string s;
			int v;
			if (row != null && row.TryGetValue(column, out s) && int.TryParse(s.Trim(), out v))
				return v;
			return fallback;
		}

		public static string Str(Dictionary<string, string> row, string column, string fallback)
		{
			string s;
			return row != null && row.TryGetValue(column, out s) ? s : fallback;
		}

		/// <summary>A '|' list of ints, skipping empty and unparsable parts.</summary>
		public static List<int> Ints(Dictionary<string, string> row, string column)
		{
			List<int> list = new List<int>();
			foreach (string part in Str(row, column, string.Empty).Split('|'))
			{
				int v;
				if (int.TryParse(part.Trim(), out v))
					list.Add(v);
			}
			return list;
		}

		static string FindText(string name)
		{
			if (_root == null || !Directory.Exists(_root))
				return null;
			foreach (string file in Directory.EnumerateFiles(_root, name + ".csv", SearchOption.AllDirectories))
				return File.ReadAllText(file, Encoding.UTF8);
			if (_texts == null)
			{
				_texts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (string file in Directory.EnumerateFiles(_root, "*", SearchOption.AllDirectories))
				{
					if (new FileInfo(file).Length > 64 * 1024 * 1024)
						continue;
					string text;
					try
					{
						text = File.ReadAllText(file, Encoding.UTF8);
					}
					catch (IOException)
					{
						continue;
					}
					if (!text.StartsWith("--- ") && !text.Contains("\n--- "))
						continue;
					string current = null;
					StringBuilder sb = new StringBuilder();
					foreach (string line in text.Split('\n'))
					{
						if (line.StartsWith("--- "))
						{
							if (current != null && !_texts.ContainsKey(current))
								_texts[current] = sb.ToString();
							current = line.Substring(4).Trim();
							sb.Clear();
						}
						else if (current != null)
							sb.Append(line).Append('\n');
					}
					if (current != null && !_texts.ContainsKey(current))
						_texts[current] = sb.ToString();
				}
			}
			string found;
			return _texts.TryGetValue(name, out found) ? found : null;
		}
	}
}
