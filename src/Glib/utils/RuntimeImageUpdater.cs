using System;
using Brirerix.gui.comp;
using Brirerix.gui.controls;
using Brirerix.gui.utils;
using Mivotix.Di;
using UnityEngine;

namespace Glib.utils
{
	/// <summary>
	/// Puts the sprite of an image's asset link into the image: at once when SpriteProvider holds
	/// it, else once it is loaded (null when it fails). Then the callback reports the image done.
	/// </summary>
	public class RuntimeImageUpdater
	{
		[Inject]
		public SpriteProvider SpriteProvider;

		public AssetLink TargetAssetLink;

		private CompImage _image;
		private Action<CompImage, RuntimeImageUpdater> _complete;

		public void Update(CompImage image, Action<CompImage, RuntimeImageUpdater> complete)
		{
			_image = image;
			_complete = complete;
			TargetAssetLink = image.AssetLink;
			var sprite = SpriteProvider.GetSprite(TargetAssetLink);
			if (sprite != null || string.IsNullOrEmpty(TargetAssetLink.Key))
				finish(sprite);
			else
				SpriteProvider.Load(TargetAssetLink, onLoaded);
		}

		/// <summary>A load still running no longer reaches the image.</summary>
		public void Reset()
		{
			if (_image != null && !string.IsNullOrEmpty(TargetAssetLink.Key))
				SpriteProvider.StopLoad(TargetAssetLink, onLoaded);
			_image = null;
			_complete = null;
			TargetAssetLink = default(AssetLink);
		}

		private void onLoaded(AssetLink link, Sprite sprite)
		{
			finish(sprite);
		}

		private void finish(Sprite sprite)
		{
			var image = _image;
			var complete = _complete;
			if (image == null) return;
			image.UpdateSprite(sprite);
			complete?.Invoke(image, this);
		}
	}
}
