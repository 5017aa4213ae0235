/*
 * Holds ProgressBarData, the input to CompProgressBarBase.UpdateData, and a progress bar that adds
 * a "value/max" label. The label is refreshed inside updateView, so it follows every step of a
 * tween.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp {
    public class ProgressBarData {
        /// <summary>
        /// -1 means no starting value. Any other value is shown at once before the bar moves to
        /// Current.
        /// </summary>
        public float PrevValue = -1;
        public float Min;
        public float Max;
        public float Current;

        public bool useTween;
        public float MinTime = 0.5f;
        public float MaxTime = 3;
        public int MinBorder = 10;
        public int MaxBorder = 1000;

        public string MaxMessage;
    }

    [AddComponentMenu("Game/CompProgressBar")]
    public class CompProgressBar : CompProgressBarBase {
        [SerializeField] LocalizeText TxtCount;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(TxtCount, "TxtCount");
        }

        override protected void updateView() {
            base.updateView();
            var value = GetViewed();
            var maxValue = Slider.maxValue;

            // Once the shown value reaches the slider maximum and a MaxMessage is set, the message
            // replaces the count; for example, 100 of max 100 shows the message.
            if (value >= maxValue && !string.IsNullOrEmpty(_maxMessage))
                TxtCount.text = _maxMessage;
            else
                TxtCount.text = StringUtils.ToDigitString(value) + "/" + StringUtils.ToDigitString(maxValue);
        }
    }
}
