/*
 * The three factories differ only in the type they set and in Music alone taking loop and fade
 * values. The others leave Loop false and both fades zero, which SoundsManager reads as no looping
 * and no fading.
 */
using UnityEngine;

namespace Brirerix.sound {
	/// <summary>
	/// What SoundsManager.Play needs to start a clip; music alone loops and fades.
	/// </summary>
	public class AudioParams {
		public AudioTypes Type;
		public AudioClip Clip;
		public float Volume;
		public bool IgnoreDuplicate;
		public bool Loop;
		public float FadeInSeconds;
		public float FadeOutSeconds;

		public static AudioParams Music(AudioClip clip, float volume, bool ignoreDuplicate, bool loop, float fadeInSeconds, float fadeOutSeconds) {
			return new AudioParams { Type = AudioTypes.Music, Clip = clip, Volume = volume, IgnoreDuplicate = ignoreDuplicate, Loop = loop, FadeInSeconds = fadeInSeconds, FadeOutSeconds = fadeOutSeconds };
		}

		public static AudioParams SoundBase(AudioClip clip, float volume, bool ignoreDuplicate) {
			return new AudioParams { Type = AudioTypes.Sound, Clip = clip, Volume = volume, IgnoreDuplicate = ignoreDuplicate };
		}

		public static AudioParams SoundUI(AudioClip clip, float volume, bool ignoreDuplicate) {
			return new AudioParams { Type = AudioTypes.UiSound, Clip = clip, Volume = volume, IgnoreDuplicate = ignoreDuplicate };
		}
	}
}
