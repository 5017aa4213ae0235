/*
 * Progress bar that also shows Arrow whenever the displayed value is at or above the slider
 * maximum, rechecked after each base view update.
 */
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompProgressBarWithArrow : CompProgressBar
    {
        [SerializeField] GameObject Arrow;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Arrow, "Arrow");
        }

        protected override void updateView() {
            base.updateView();
            Arrow.SetActive(GetViewed() >= Slider.maxValue);
        }
    }
}
