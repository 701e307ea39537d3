// Stand-in for the NGUI UI plug-in's helpers (NGUITools, NGUIText): hierarchy helpers on the engine's objects and BBCode stripping.
using System.Text;
using UnityEngine;

public static class NGUITools
{
	/// <summary>Instantiates prefab as a child of parent with unit local transform.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>Detaches a GameObject from its parent at once (so childCount drops now), then destroys it at the end of the frame.</summary>
	public static void Destroy(Object obj)
	{
		if ((object)obj == null) return;
		// Detached even when already destroyed, so the game's `while (childCount > 0) Destroy(GetChild(0))` loops end.
		GameObject go = obj as GameObject;
		if ((object)go != null) go.transform.parent = null;
		if (obj) Object.Destroy(obj);
	}

	/// <summary>The first T on go or one of its ancestors.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}
}

public static class NGUIText
{
	/// <summary>Removes NGUI markup ([b], [-], [ff0000], [url=..], [/url], ...) and keeps the text.</summary>
	public static string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text)) return text;
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; )
		{
			if (text[i] == '[')
			{
				int close = text.IndexOf(']', i + 1);
				if (close > i && IsSymbol(text.Substring(i + 1, close - i - 1)))
				{
					i = close + 1;
					continue;
				}
			}
			sb.Append(text[i++]);
		}
		return sb.ToString();
	}

	static bool IsSymbol(string s)
	{
		switch (s)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "c": case "/c": case "sub": case "/sub": case "sup": case "/sup": case "/url": case "/t":
				return true;
		}
		if (s.StartsWith("url=")) return true;
		if (s.Length != 6 && s.Length != 8 && s.Length != 2) return false;
		foreach (char c in s)
			if (!System.Uri.IsHexDigit(c)) return false;
		return true;
	}
}
