/*
 * Content of one bubble frame: a state name (default "NoHeroes"), two hero spines and messages,
 * foreground and background assets, and a hole target.
 */
using Brirerix.controller.pickout;
using Brirerix.gui.controls;
using Brirerix.gui.controls.bubble;
using Brirerix.gui.utils;

namespace Brirerix.controller.bubble {
	public class BubbleFrame {
		public string StateName = "NoHeroes";
		public UISpineData Hero1;
		public UISpineData Hero2;
		public BubbleMessage Message1;
		public BubbleMessage Message2;
		public AssetLink FgLink;
		public AssetLink BgLink;
		public IBoundsTarget HoleTarget;
	}
}
