// Stand-in for the HUDText floating-text add-on: holds each added text until its time is over; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	public class Entry
	{
		public string text;
		public Color color;
		public float stay;
		public float delay;
		public float time;
	}

	/// <summary>Seconds an entry fades out after its stay time.</summary>
	public float fadeTime = 1f;
	public readonly List<Entry> entries = new List<Entry>();

	public bool isVisible { get { return entries.Count > 0; } }

	/// <summary>Shows obj (a number shows with its sign) in color for stayDuration seconds after delay.</summary>
	public void Add(object obj, Color c, float stayDuration, float delay = 0f)
	{
		if (!enabled || obj == null) return;
		string text = obj is float || obj is int ? System.Convert.ToSingle(obj).ToString("+0;-0;0") : obj.ToString();
		entries.Add(new Entry { text = text, color = c, stay = stayDuration, delay = delay, time = Time.time });
	}

	void Update()
	{
		float now = Time.time;
		entries.RemoveAll(e => now > e.time + e.delay + e.stay + fadeTime);
	}
}
