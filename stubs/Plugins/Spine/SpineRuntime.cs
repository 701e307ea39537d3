// Stand-in for the (project-modified) Spine skeletal-animation runtime: tracks advance with time and raise Start/Event/Complete/End; with no skeleton data an animation lasts AnimationState.MissingDataDuration and raises "hit_point" then "hit_end".
using System.Collections.Generic;

namespace Spine
{
	public class EventData
	{
		public EventData(string name) { Name = name; }
		public string Name { get; private set; }
	}

	public class Event
	{
		public Event(EventData data) { Data = data; }
		public EventData Data { get; private set; }
		public float Time { get; set; }
	}

	public class Animation
	{
		public Animation(string name, float duration) { Name = name; Duration = duration; }
		public string Name { get; private set; }
		public string name { get { return Name; } }
		public float Duration { get; set; }
		/// <summary>True for an animation made up for missing skeleton data: its events are "hit_point"/"hit_end" at 40%/80% of the played window.</summary>
		public bool IsPlaceholder { get; set; }
		/// <summary>Keyed events (time in seconds from the animation start).</summary>
		public List<KeyValuePair<float, EventData>> Events = new List<KeyValuePair<float, EventData>>();
	}

	public class TrackEntry
	{
		internal TrackEntry next;
		internal float delay;
		internal bool updated;
		internal float placeholderBase;
		internal int completed;

		public Animation Animation { get; internal set; }
		public bool Loop { get; set; }
		/// <summary>Time played since the entry started (window-relative: 0 is StartTime).</summary>
		public float Time { get; set; }
		/// <summary>Start of the played window in the animation (modified runtime).</summary>
		public float StartTime { get; set; }
		/// <summary>End of the played window when &gt; 0 (modified runtime); otherwise EndTime.</summary>
		public float StopTime { get; set; }
		/// <summary>Where a non-looping entry ends (defaults to the animation's duration).</summary>
		public float EndTime { get; set; }
		public float TimeScale { get; set; }
		/// <summary>The owner name given to SetAnimation (modified runtime).</summary>
		public string Owner { get; set; }

		internal float WindowLength
		{
			get
			{
				float end = StopTime > 0f ? StopTime : EndTime;
				return end > StartTime ? end - StartTime : 0f;
			}
		}
	}

	public delegate void TrackDelegate(AnimationState state, int trackIndex);
	public delegate void TrackEventDelegate(AnimationState state, int trackIndex, Event e);
	public delegate void TrackCompleteDelegate(AnimationState state, int trackIndex, int loopCount);

	public class AnimationState
	{
		/// <summary>Length of an animation the skeleton has no data for.</summary>
		public static float MissingDataDuration = 0.5f;
		/// <summary>Animations that get no made-up "hit_point"/"hit_end" events.</summary>
		public static readonly HashSet<string> NoEventAnimations = new HashSet<string> { "idle", "run", "walk", "dead", "behit", "stand" };

		readonly List<TrackEntry> tracks = new List<TrackEntry>();
		readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();

		public event TrackDelegate Start;
		public event TrackDelegate End;
		public event TrackEventDelegate Event;
		public event TrackCompleteDelegate Complete;

		public AnimationState(global::SkeletonAnimation parent) { Parent = parent; }

		/// <summary>The component that owns this state (modified runtime).</summary>
		public global::SkeletonAnimation Parent { get; private set; }
		/// <summary>A free int the game stores on the state (modified runtime).</summary>
		public int Param { get; set; }
		public float TimeScale = 1f;

		/// <summary>Drops every Start/End/Event/Complete subscriber (modified runtime).</summary>
		public void ResetEvent()
		{
			Start = null; End = null; Event = null; Complete = null;
		}

		/// <summary>Known animation, or (no skeleton data) a placeholder of MissingDataDuration.</summary>
		public Animation FindAnimation(string name)
		{
			Animation a;
			if (!animations.TryGetValue(name, out a))
			{
				a = new Animation(name, MissingDataDuration) { IsPlaceholder = true };
				animations[name] = a;
			}
			return a;
		}

		/// <summary>Adds real animation data (name, duration, keyed events).</summary>
		public void AddAnimationData(Animation animation) { animations[animation.Name] = animation; }

		/// <summary>With no skeleton data every name is playable.</summary>
		public bool HasAnimation(string name) { return !string.IsNullOrEmpty(name); }

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex >= 0 && trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) { return SetAnimation(trackIndex, animationName, loop, null); }

		/// <summary>Replaces the track's entry (the old one ends first) and starts the new one.</summary>
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop, string owner)
		{
			TrackEntry entry = NewEntry(animationName, loop, owner);
			SetCurrent(trackIndex, entry);
			return entry;
		}

		/// <summary>Queues an animation after the track's last entry; delay &lt;= 0 counts from that entry's end.</summary>
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry entry = NewEntry(animationName, loop, null);
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null)
			{
				SetCurrent(trackIndex, entry);
				return entry;
			}
			while (last.next != null) last = last.next;
			if (delay <= 0f) delay += last.WindowLength;
			entry.delay = delay < 0f ? 0f : delay;
			last.next = entry;
			return entry;
		}

		public void ClearTrack(int trackIndex)
		{
			TrackEntry current = GetCurrent(trackIndex);
			if (current == null) return;
			if (End != null) End(this, trackIndex);
			if (GetCurrent(trackIndex) == current) tracks[trackIndex] = null;
		}

		/// <summary>Advances every track by delta seconds, raising events on the way.</summary>
		public void Update(float delta)
		{
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry current = tracks[i];
				if (current == null) continue;
				float step = delta * current.TimeScale;
				float last = current.Time;
				current.Time = last + step;
				FireEvents(i, current, last, current.Time);
				if (GetCurrent(i) != current) continue;

				TrackEntry next = current.next;
				if (next != null)
				{
					if (current.Time >= next.delay) SetCurrent(i, next);
				}
				else if (!current.Loop && current.Time >= current.WindowLength)
				{
					ClearTrack(i);
				}
			}
		}

		TrackEntry NewEntry(string animationName, bool loop, string owner)
		{
			Animation animation = FindAnimation(animationName);
			return new TrackEntry { Animation = animation, Loop = loop, EndTime = animation.Duration, TimeScale = 1f, Owner = owner };
		}

		void SetCurrent(int index, TrackEntry entry)
		{
			while (tracks.Count <= index) tracks.Add(null);
			TrackEntry current = tracks[index];
			if (current != null)
			{
				current.next = null;
				if (End != null) End(this, index);
			}
			tracks[index] = entry;
			if (Start != null) Start(this, index);
		}

		/// <summary>Events keyed in (lastTime, time] of the window, per loop; Complete each time the window's end is passed.</summary>
		void FireEvents(int index, TrackEntry entry, float lastTime, float time)
		{
			bool first = !entry.updated;
			if (first)
			{
				entry.updated = true;
				entry.placeholderBase = lastTime > 0f ? lastTime : 0f;
			}
			float length = entry.WindowLength;
			if (length <= 0f)
			{
				if (first) RaiseComplete(index, entry);
				return;
			}
			int loopStart = (int)System.Math.Floor(System.Math.Max(lastTime, 0f) / length);
			int loopEnd = entry.Loop ? (int)System.Math.Floor(time / length) : 0;
			for (int loop = loopStart; loop <= loopEnd; loop++)
			{
				float from = lastTime - loop * length, to = time - loop * length;
				if (!entry.Loop && from >= length) break;
				foreach (KeyValuePair<float, EventData> key in EventsOf(entry, length, loop == 0))
				{
					float t = key.Key;
					if (t > from && t <= to || first && loop == loopStart && t == from)
					{
						Event e = new Event(key.Value) { Time = entry.StartTime + t };
						if (Event != null) Event(this, index, e);
						if (GetCurrent(index) != entry) return;
					}
				}
				if (to >= length && from < length) { RaiseComplete(index, entry); if (GetCurrent(index) != entry) return; }
			}
		}

		void RaiseComplete(int index, TrackEntry entry)
		{
			entry.completed++;
			if (Complete != null) Complete(this, index, entry.completed);
		}

		/// <summary>Window-relative event times of the entry. Made-up events sit at 40%/80% of what is left of the window after
		/// the time the entry was first played from (a scrubbed start still gets both), on later loops of the whole window.</summary>
		static IEnumerable<KeyValuePair<float, EventData>> EventsOf(TrackEntry entry, float length, bool firstLoop)
		{
			Animation a = entry.Animation;
			if (a.IsPlaceholder)
			{
				if (NoEventAnimations.Contains(a.Name)) yield break;
				float from = firstLoop && entry.placeholderBase < length ? entry.placeholderBase : 0f;
				yield return new KeyValuePair<float, EventData>(from + (length - from) * 0.4f, new EventData("hit_point"));
				yield return new KeyValuePair<float, EventData>(from + (length - from) * 0.8f, new EventData("hit_end"));
				yield break;
			}
			float end = entry.StartTime + length;
			foreach (KeyValuePair<float, EventData> key in a.Events)
				if (key.Key >= entry.StartTime && key.Key <= end)
					yield return new KeyValuePair<float, EventData>(key.Key - entry.StartTime, key.Value);
		}
	}

	public class Bone
	{
		public Bone(string name) { Name = name; }
		public string Name { get; private set; }
	}

	public class Attachment
	{
		public Attachment(string name) { Name = name; }
		public string Name { get; private set; }
	}

	public class Slot
	{
		public Slot(string name) { Name = name; }
		public string Name { get; private set; }
		public Attachment Attachment { get; set; }
	}

	public class AtlasPage
	{
		public string name;
	}

	/// <summary>A skeleton without bone/slot data: bones are made on request, slots exist once an attachment was set, attachments are known only when added.</summary>
	public class Skeleton
	{
		readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();
		readonly Dictionary<string, Slot> slots = new Dictionary<string, Slot>();
		readonly HashSet<string> knownAttachments = new HashSet<string>();

		public bool FlipX { get; set; }

		public Bone FindBone(string boneName)
		{
			if (boneName == null) return null;
			Bone b;
			if (!bones.TryGetValue(boneName, out b)) bones[boneName] = b = new Bone(boneName);
			return b;
		}

		public Slot FindSlot(string slotName)
		{
			Slot s;
			return slotName != null && slots.TryGetValue(slotName, out s) ? s : null;
		}

		/// <summary>Registers attachment data (slot name + attachment name).</summary>
		public void AddAttachmentData(string slotName, string attachmentName)
		{
			knownAttachments.Add(slotName + "/" + attachmentName);
			if (!slots.ContainsKey(slotName)) slots[slotName] = new Slot(slotName);
		}

		public Attachment GetAttachment(string slotName, string attachmentName)
		{
			return knownAttachments.Contains(slotName + "/" + attachmentName) ? new Attachment(attachmentName) : null;
		}

		/// <summary>Shows attachmentName in the slot (null empties it).</summary>
		public void SetAttachment(string slotName, string attachmentName)
		{
			Slot s;
			if (!slots.TryGetValue(slotName, out s)) slots[slotName] = s = new Slot(slotName);
			s.Attachment = attachmentName == null ? null : new Attachment(attachmentName);
		}

		/// <summary>Puts the slots under bone back to their setup pose (modified runtime); no slot belongs to a bone without data.</summary>
		public void SetBoneChildSlotsToSetupPose(string boneName) { }
	}
}
