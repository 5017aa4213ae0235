/*
 * Drives a 0..1 slider and a percentage label for loading progress. Init must come first, because
 * SetProgress and Reset use the controls it stores.
 */
using TMPro;
using UnityEngine.UI;

namespace Brirerix.preloader
{
	internal class PreloaderProgress
	{
		private const float Speed = 0.4f;

		private TextMeshProUGUI _txtProgress;
		private Slider _slider;
		private float _progress;

		public void Init( TextMeshProUGUI txtProgress, Slider slider )
		{
			this._txtProgress = txtProgress;
			this._slider = slider;
			this._slider.minValue = 0;
			this._slider.maxValue = 1;
			this._slider.value = 0;
		}

		public void SetProgress( float progress )
		{
			if ( _progress == progress )
			{
				return;
			}
			
			this._progress = progress;
			// The percentage is truncated, not rounded, so 0.999 shows 99%.
			this._txtProgress.text = ( int ) ( progress * 100 )+ "%";
			this._slider.value = this._progress;
		}

		public void Reset()
		{
			this._txtProgress.text = string.Empty;
			this._slider.value = 0;
		}
	}
}
