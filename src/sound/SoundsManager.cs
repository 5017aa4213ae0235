/*
 * Keeps every started clip as an Audio in one list, each with its own AudioSource added to a root
 * object that is made on first play and kept across scene loads. Play, Pause, Resume and Stop act
 * on that list by type, while a per-frame updater advances play time, applies fades and finishes
 * clips that end or have faded out. Apart from Destroy, finish is the only way an entry leaves the
 * list; it also removes the source and raises SoundComplete. Time runs on unscaled frame time, so
 * a changed time scale does not hold the clips.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.sound {
	/// <summary>
	/// Plays clips on sources under one hidden object, one source per clip. A new music clip stops
	/// the music playing before it; SoundComplete is called when a clip ends or is stopped.
	/// </summary>
	public static class SoundsManager {
		public static Action<Audio> SoundComplete;

		private static readonly List<Audio> _audios = new List<Audio>();
		private static GameObject _root;
		private static int _lastId;

		public static int Play(AudioParams aParams) {
			if (aParams.IgnoreDuplicate) {
				// A clip of the same type that is playing and not fading out returns its id
				// instead of starting again; a clip that is fading out does not count as playing.
				Audio same = _audios.Find(a => a.Params.Clip == aParams.Clip && a.Params.Type == aParams.Type && !a.IsStopping);
				if (same != null) return same.AudioId;
			}
			if (aParams.Type == AudioTypes.Music) Stop(AudioTypes.Music);

			if (_root == null) {
				_root = new GameObject("SoundsManager");
				UnityEngine.Object.DontDestroyOnLoad(_root);
				_root.AddComponent<Updater>();
			}
			AudioSource source = _root.AddComponent<AudioSource>();
			source.clip = aParams.Clip;
			source.loop = aParams.Loop;
			// With a fade-in the source starts silent and update raises it, e.g. volume 0.8 with a
			// 2 s fade reaches 0.4 after 1 s.
			source.volume = aParams.FadeInSeconds > 0f ? 0f : aParams.Volume;
			var audio = new Audio(++_lastId, aParams, source);
			_audios.Add(audio);
			source.Play();
			return audio.AudioId;
		}

		public static void Pause(AudioTypes type) {
			foreach (Audio audio in ofType(type)) {
				audio.Paused = true;
				audio.Source.Pause();
			}
		}

		public static void Resume(AudioTypes type) {
			foreach (Audio audio in ofType(type)) {
				audio.Paused = false;
				audio.Source.UnPause();
			}
		}

		/// <summary>
		/// Music with a fade-out fades first and ends later; everything else ends at once.
		/// </summary>
		public static void Stop(AudioTypes type) {
			foreach (Audio audio in ofType(type)) {
				if (audio.IsStopping) continue;
				// A paused clip is finished at once, because update skips paused clips and its
				// fade would never run.
				if (audio.Params.FadeOutSeconds > 0f && !audio.Paused) audio.StopLeft = audio.Params.FadeOutSeconds;
				else finish(audio);
			}
		}

		public static void Destroy() {
			_audios.Clear();
			SoundComplete = null;
			if (_root != null) UnityEngine.Object.Destroy(_root);
			_root = null;
		}

		private static List<Audio> ofType(AudioTypes type) {
			return _audios.FindAll(a => a.Params.Type == type);
		}

		private static void finish(Audio audio) {
			if (!_audios.Remove(audio)) return;
			audio.Source.Stop();
			UnityEngine.Object.Destroy(audio.Source);
			SoundComplete?.Invoke(audio);
		}

		private static void update(float deltaTime) {
			// Iterates over a copy because finish removes entries from the list.
			foreach (Audio audio in _audios.ToArray()) {
				if (audio.Paused) continue;
				audio.Played += deltaTime;
				AudioParams p = audio.Params;
				if (audio.IsStopping) {
					audio.StopLeft -= deltaTime;
					// The volume falls linearly: with volume 1 and a 2 s fade-out, 0.5 s left
					// gives 0.25.
					audio.Source.volume = p.Volume * Mathf.Clamp01(audio.StopLeft / p.FadeOutSeconds);
					if (audio.StopLeft <= 0f) finish(audio);
				} else if (!p.Loop && p.Clip != null && audio.Played >= p.Clip.length) {
					finish(audio);
				} else if (p.FadeInSeconds > 0f) {
					audio.Source.volume = p.Volume * Mathf.Clamp01(audio.Played / p.FadeInSeconds);
				}
			}
		}

		private class Updater : MonoBehaviour {
			private void Update() {
				update(Time.unscaledDeltaTime);
			}
		}
	}
}
