using UnityEngine;

namespace Brirerix.sound {
	/// <summary>
	/// One clip started by SoundsManager, with its own source and the time it has played.
	/// </summary>
	public class Audio {
		public readonly int AudioId;
		public readonly AudioParams Params;
		public readonly AudioSource Source;
		public float Played;
		public bool Paused;
		/// <summary>
		/// Seconds left of the fade-out that ends a stopped clip; below 0 while none runs.
		/// </summary>
		public float StopLeft = -1f;

		public Audio(int audioId, AudioParams aParams, AudioSource source) {
			AudioId = audioId;
			Params = aParams;
			Source = source;
		}

		public bool IsStopping {
			get { return StopLeft >= 0f; }
		}
	}
}
