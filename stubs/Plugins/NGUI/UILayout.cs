// Stand-in for the NGUI UI plug-in's layout pieces (UIGrid, UITable, UIScrollView, UITextList, UIFollowTarget): real child ordering and positions, held text.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive;
	/// <summary>Used by Reposition/GetChildList when set (whatever sorting says) or when sorting is Custom.</summary>
	public System.Comparison<Transform> onCustomSort;

	/// <summary>The children in layout order: inactive ones left out when hideInactive, sorted per sorting/onCustomSort (stable).</summary>
	public List<Transform> GetChildList() { return GetChildList(true); }

	/// <summary>sort=false gives the children in sibling order.</summary>
	public List<Transform> GetChildList(bool sort)
	{
		List<Transform> list = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform c = t.GetChild(i);
			if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
		}
		if (sort) Sort(list);
		return list;
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index >= 0 && index < list.Count ? list[index] : null;
	}

	void Sort(List<Transform> list)
	{
		System.Comparison<Transform> cmp = null;
		if (onCustomSort != null) cmp = onCustomSort;
		else if (sorting == Sorting.Alphabetic) cmp = (a, b) => string.CompareOrdinal(a.name, b.name);
		else if (sorting == Sorting.Horizontal) cmp = (a, b) => a.localPosition.x.CompareTo(b.localPosition.x);
		else if (sorting == Sorting.Vertical) cmp = (a, b) => b.localPosition.y.CompareTo(a.localPosition.y);
		if (cmp == null) return;
		// stable: equal items keep sibling order
		List<KeyValuePair<int, Transform>> keyed = new List<KeyValuePair<int, Transform>>();
		for (int i = 0; i < list.Count; ++i) keyed.Add(new KeyValuePair<int, Transform>(i, list[i]));
		keyed.Sort((a, b) => { int r = cmp(a.Value, b.Value); return r != 0 ? r : a.Key.CompareTo(b.Key); });
		for (int i = 0; i < list.Count; ++i) list[i] = keyed[i].Value;
	}

	/// <summary>Places the children (in GetChildList order) on the cell grid.</summary>
	public virtual void Reposition()
	{
		List<Transform> list = GetChildList();
		int x = 0, y = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}

	public void ResetScrollViewPosition()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv != null) sv.ResetPosition();
	}

	/// <summary>Scrolls the enclosing scroll view so that child index (in layout order) is at the view's origin.</summary>
	public void MoveToChild(int index)
	{
		Transform child = GetChild(index);
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (child == null || sv == null) return;
		sv.ResetPosition();
		sv.MoveOffset(-child.localPosition);
	}
}

public class UITable : MonoBehaviour
{
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public int columns;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;
	/// <summary>Row height used for the layout (there are no widget bounds).</summary>
	public float cellHeight = 100f;
	public float cellWidth = 200f;
	public System.Comparison<Transform> onCustomSort;

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform c = transform.GetChild(i);
			if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
		}
		System.Comparison<Transform> cmp = onCustomSort;
		if (cmp == null && sorting == Sorting.Alphabetic) cmp = (a, b) => string.CompareOrdinal(a.name, b.name);
		if (cmp != null)
		{
			List<Transform> src = new List<Transform>(list);
			list.Sort((a, b) => { int r = cmp(a, b); return r != 0 ? r : src.IndexOf(a).CompareTo(src.IndexOf(b)); });
		}
		return list;
	}

	/// <summary>Lays the children out in rows (columns per row; 0 = one row).</summary>
	public void Reposition()
	{
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; ++i)
		{
			int col = columns > 0 ? i % columns : i;
			int row = columns > 0 ? i / columns : 0;
			list[i].localPosition = new Vector3(col * (cellWidth + padding.x), -row * (cellHeight + padding.y), list[i].localPosition.z);
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	Vector3 mStart;
	bool mHasStart;

	void Awake() { Remember(); }

	void Remember()
	{
		if (mHasStart) return;
		mStart = transform.localPosition;
		mHasStart = true;
	}

	/// <summary>Back to the position the view started at.</summary>
	public void ResetPosition()
	{
		Remember();
		transform.localPosition = mStart;
	}

	/// <summary>Moves the view's content by offset.</summary>
	public void MoveOffset(Vector3 offset)
	{
		Remember();
		transform.localPosition = transform.localPosition + offset;
	}
}

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 100;
	public List<string> paragraphs = new List<string>();

	/// <summary>Appends a paragraph (oldest dropped past paragraphHistory) and shows all on textLabel, one per line.</summary>
	public void Add(string text)
	{
		paragraphs.Add(text ?? string.Empty);
		while (paragraphHistory > 0 && paragraphs.Count > paragraphHistory) paragraphs.RemoveAt(0);
		UpdateLabel();
	}

	public void Clear()
	{
		paragraphs.Clear();
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (textLabel != null) textLabel.text = string.Join("\n", paragraphs.ToArray());
	}
}

/// <summary>Keeps a HUD object at its target's position plus offset.</summary>
public class UIFollowTarget : MonoBehaviour
{
	public Transform target;
	public Vector3 offset;

	void LateUpdate()
	{
		if (target) transform.position = target.position + offset;
	}
}
