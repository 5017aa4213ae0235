/*
 * Holds the settings for showing a Spine animation: the asset link, the animation names and two
 * random flags, with a copy routine and value equality.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.gui.utils;

namespace Brirerix.gui.controls {
	public class UISpineData {
		public AssetLink AssetLink;

		public List<String> AnimationNames;

		/// <summary>
		/// Write-only shortcut: assigning one name replaces the whole list with a new single-entry
		/// list.
		/// </summary>
		public string AnimationName {
			set {
				AnimationNames = new List<String>{ value };
			}
		}

		public Boolean UseRandomFrame;

		public Boolean UseRandomFlip;

		public void CopyFrom(UISpineData data) {
			this.AssetLink = data.AssetLink;
			this.UseRandomFlip = data.UseRandomFlip;
			this.UseRandomFrame = data.UseRandomFrame;
			// The list is copied into a new one, so later edits to either object's list stay
			// separate; a null list stays null.
			AnimationNames = data.AnimationNames != null ? new List<string>(data.AnimationNames) : null;
		}

		public override bool Equals(Object obj) {
			if (!(obj is UISpineData)) {
				return false;
			}
			UISpineData item = (UISpineData)obj;
			return this.AssetLink.Equals(item.AssetLink) && ListUtils.ListEquals(item.AnimationNames, this.AnimationNames) && item.UseRandomFlip == this.UseRandomFlip && item.UseRandomFrame == this.UseRandomFrame;
		}

	}
}
