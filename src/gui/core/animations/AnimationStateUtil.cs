/*
 * Animator state callbacks are forwarded, as full path hashes, to a CompAnimatorUtil on the
 * animator's game object. The component is looked up on the first callback of any kind. Enter
 * ignores a repeat of a hash already entered in the same frame and queues each accepted hash. Exit
 * reports the oldest queued hash instead of its own, and uses its own only when the queue is
 * empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.gui.core.animations
{
    [DisallowMultipleComponent]
    public class AnimationStateUtil : StateMachineBehaviour
    {
        /// <summary>
        /// Holds the hashes entered during the frame stored in Frame; it is reset when a new frame
        /// begins.
        /// </summary>
        private class LastAnim
        {
            public int Frame = 0;
            public List<int> Animations = new List<int>();
        }
        
        private CompAnimatorUtil _animationUtil;
        private List<int> _animations = new List<int>();
        
        /// <summary>
        /// Set before the lookup, so a missing component is searched for only once.
        /// </summary>
        private bool Inited = false;
        private LastAnim _lastAnim = new LastAnim();

        private void Init(Animator animator)
        {
            Inited = true;

            if (_animationUtil == null)
            {
                _animationUtil = animator.gameObject.GetComponent<CompAnimatorUtil>();
            }
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            int frame = Time.frameCount;
            int fullPathHash = stateInfo.fullPathHash;
        
            // Example: two enters for the same hash in frame 120 queue it once. In frame 121 the
            // list is cleared, and the hash can be queued again.
            if (_lastAnim.Frame == frame)
            {
                if(_lastAnim.Animations.Contains(fullPathHash))
                    return;
            }
            else
            {
                _lastAnim.Frame = frame;
                _lastAnim.Animations.Clear();
            }
        
            _lastAnim.Animations.Add(fullPathHash);
            
            _animations.Add(fullPathHash);

            if (!Inited)
            {
                Init(animator);
            }

            if (_animationUtil != null)
                _animationUtil.OnStateEnter(stateInfo.fullPathHash);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            int h = stateInfo.fullPathHash;
            if (_animations.Count > 0)
            {
                // Example: enter A, then enter B; an exit reporting B then forwards A and leaves B
                // queued for the next exit.
                h = _animations[0];
                _animations.RemoveAt(0);
            }
        
            if (!Inited)
            {
                Init(animator);
            }

            if (_animationUtil != null)
                _animationUtil.OnStateExit(h);
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, UnityEngine.Animations.AnimatorControllerPlayable controller)
        {
            base.OnStateUpdate(animator, stateInfo, layerIndex, controller);
            
            if (!Inited)
            {
                Init(animator);
            }

            if (_animationUtil != null)
                _animationUtil.OnStateUpdate(stateInfo.fullPathHash);
        }
    }
}
