/*
 * Slider-backed bar that displays _viewed. UpdateData sets the range, then either jumps straight
 * to the target or runs a linear DOTween tween on _viewed whose duration grows with the size of
 * the change. Every change goes through SetViewed, which calls the virtual updateView so
 * subclasses can redraw their extra parts.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp {

    [AddComponentMenu("Game/CompProgressBarBase")]
    public class CompProgressBarBase : UIComp {
        [SerializeField] protected Slider Slider;
        [SerializeField] private GameObject Fill;

        private float _viewed;
        const double TOLERANCE = 0.5;
        private TweenerCore<float, float, FloatOptions> _tween;

        protected string _maxMessage;

        public float GetViewed() {
            return _viewed;
        }

        protected void SetViewed(float value) {
            _viewed = value;
            updateView();
        }

        virtual protected void updateView() {
            Slider.value = _viewed;
        }

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(Slider, "Slider");
        }

        public void UpdateData(ProgressBarData data) {
            if (Fill != null) {
                Fill.SetActive(true);
            }

            // The range is set before any value, so the slider clamps the values that follow to
            // the new Min..Max.
            Slider.minValue = data.Min;
            Slider.maxValue = data.Max ;


            // Stored before SetViewed, because a subclass's updateView reads it.
            _maxMessage = data.MaxMessage;
            if (data.PrevValue != -1) {
                SetViewed(data.PrevValue);
            }

            // Kill(false) stops a running tween where it is, without jumping to its end, so it no
            // longer writes _viewed against the new data.
            if (_tween != null) {
                _tween.Kill(false);
                _tween = null;
            }


            if(data.useTween && data.MinTime > 0 && data.MaxTime > 0)
                tweenValue(data, moveToPointComplete);
            else
                SetViewed(data.Current);
        }

        private void tweenValue(ProgressBarData data, TweenCallback onComplete) {
            DOGetter<float> getter = GetViewed;
            DOSetter<float> setter = SetViewed;

            float deltaValue = data.Current - data.PrevValue;
            float time;

            // Changes below MinBorder take MinTime and changes above MaxBorder take MaxTime; in
            // between, the time is interpolated linearly. With the defaults, a change of 505 gives
            // (505-1000)*2.5/990+3 = 1.75 seconds.
            if (deltaValue < data.MinBorder) {
                time = data.MinTime;
            } else if (deltaValue >  data.MaxBorder) {
                time = data.MaxTime;
            } else {
                time = ((deltaValue - data.MaxBorder) * (data.MaxTime - data.MinTime))/(data.MaxBorder - data.MinBorder) + data.MaxTime;
            }

            _tween  = DOTween.To(getter, setter, data.Current, time).SetEase(Ease.Linear);
            _tween.OnComplete(onComplete);
            _tween.Play();
        }

        private void moveToPointComplete() {
            _tween = null;
        }
    }
}
