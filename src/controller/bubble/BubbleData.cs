/*
 * Data for a bubble window: a list of frames and the index of the one shown. `GetCurrentFrame`
 * returns null when the index is out of range; with three frames, index 3 or -1 gives null.
 */
using System.Collections.Generic;

namespace Brirerix.controller.bubble {
	public class BubbleData {
		public List<BubbleFrame> Frames = new List<BubbleFrame>();
		public int CurrentFrame;

		public string Unikey = "Bubble";
		public bool ShowOverWindows = false;

		public BubbleData() {}

		public BubbleFrame GetCurrentFrame() {
			if (CurrentFrame >= 0 && CurrentFrame < Frames.Count) {
				return Frames[CurrentFrame];
			}
			return null;
		}
	}
}
