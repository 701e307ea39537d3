// Stand-in for the MasterAudio sound plug-in: no sound; it keeps what was played, the playlist clip and the mute flags.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class AudioEventGroup
	{
		public string customEventName;
	}

	/// <summary>One playing voice of a sound group.</summary>
	public class SoundGroupVariation : MonoBehaviour
	{
		public string GroupName;
		public bool IsPlaying;

		public void Stop() { IsPlaying = false; }
	}

	public class PlaySoundResult
	{
		public bool SoundPlayed { get; set; }
		public bool SoundScheduled { get; set; }
		public SoundGroupVariation ActingVariation { get; set; }
	}

	/// <summary>The mixer: PlaySound needs an instance in the scene (as the original does), otherwise it returns null.</summary>
	public class MasterAudio : MonoBehaviour
	{
		public static MasterAudio Instance;

		/// <summary>Every sound group asked for, in order (most recent last, at most 1000 kept), with or without a mixer in the scene.</summary>
		public static readonly List<string> PlayedSounds = new List<string>();
		public static string CurrentPlaylistClip;
		public static bool PlaylistMuted;

		readonly Dictionary<string, SoundGroupVariation> mVariations = new Dictionary<string, SoundGroupVariation>();

		public static bool MixerMuted { get; set; }

		void Awake()
		{
			if (Instance == null || !Instance) Instance = this;
		}

		void OnDestroy()
		{
			if (Instance == this) Instance = null;
		}

		public static PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f,
			string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
		{
			if (string.IsNullOrEmpty(sType)) return null;
			PlayedSounds.Add(sType);
			if (PlayedSounds.Count > 1000) PlayedSounds.RemoveAt(0);
			MasterAudio ma = Instance;
			if (ma == null || !ma) return null;

			SoundGroupVariation v;
			if (!ma.mVariations.TryGetValue(sType, out v) || !v)
			{
				GameObject go = new GameObject(variationName ?? sType);
				go.transform.parent = ma.transform;
				v = go.AddComponent<SoundGroupVariation>();
				v.GroupName = sType;
				ma.mVariations[sType] = v;
			}
			v.IsPlaying = true;
			return new PlaySoundResult { SoundPlayed = delaySoundTime <= 0f, SoundScheduled = delaySoundTime > 0f, ActingVariation = v };
		}

		public static void TriggerPlaylistClip(string clipName) { CurrentPlaylistClip = clipName; }
		public static void MutePlaylist() { PlaylistMuted = true; }
		public static void UnmutePlaylist() { PlaylistMuted = false; }

		/// <summary>Stops every playing variation.</summary>
		public static void StopMixer()
		{
			MasterAudio ma = Instance;
			if (ma == null || !ma) return;
			foreach (SoundGroupVariation v in ma.mVariations.Values)
				if (v) v.Stop();
		}
	}
}
