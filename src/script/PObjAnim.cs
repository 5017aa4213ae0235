/*
 * Plays an animation on an object mediator as an async process. The process completes after the
 * mediator reports completion a set number of times, then optionally switches to a default
 * animation. Execute only starts playback and returns at once; completion arrives later through
 * the callback, which destroy detaches.
 */
using System.Collections;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.v2;

namespace Brirerix.script
{
    public class PObjAnim : AsyncProccess
    {
        private BrirerixObjectMediator _mediator;
        public string _animation;
        private int _count;
        private string _defaultAnimation;

        public PObjAnim(BrirerixObjectMediator mediator, string animation, string defaultAnimation = null, int count = 0)
        {
            _defaultAnimation = defaultAnimation;
            _count = count;
            _mediator = mediator;
            _animation = animation;
        }

        public override IEnumerator Execute()
        {
            _mediator.PlayAnimation(_animation, onAnimComplete);
            
            yield break;
        }

        /// <summary>
        /// Runs each time the mediator reports the animation done. With a count of 0 or 1, the
        /// first call completes the process; with a count of 3, the third call does (3→2→1→0).
        /// </summary>
        private void onAnimComplete()
        {
            _count--;
            if (_count <= 0)
            {
                Complete();
            }
        }

        protected override void destroy()
        {
            _count = 0;
            if (_mediator != null)
            {
                _mediator.RemoveAnimationStopHandler(onAnimComplete);
            }
            base.destroy();
        }

        /// <summary>
        /// The fallback animation, when one was given, is started before the base class marks the
        /// process complete.
        /// </summary>
        public override void Complete(string outKey = "complete")
        {
            if (_defaultAnimation != null)
            {
                _mediator.PlayAnimation(_defaultAnimation);
            }

            base.Complete(outKey);
        }
    }


}
