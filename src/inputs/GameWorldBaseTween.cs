/*
 * Wraps a DOTween Tweener that a subclass hands over through OnTweenStart and reports its end
 * once: natural completion fires OnComplete, Kill fires OnCancel, and both callbacks are cleared
 * first.
 */
using System;
using DG.Tweening;

namespace Brirerix.inputs{
    public class GameWorldBaseTween : IGameWorldTween{
        private DG.Tweening.Tweener _tween;

        public GameWorldBaseTween() { }
        
        public Action<IGameWorldTween> OnComplete{ get; set; }
        public Action<IGameWorldTween> OnCancel{ get; set; }

        protected void OnTweenStart(DG.Tweening.Tweener tween){
            _tween = tween;
            // Replaces any onComplete already set on the tween.
            _tween.onComplete = OnTweenComplete;
        }

        private void OnTweenComplete(){
            _tween = null;
            InvokeCompleteCallback();
        }
        
        public void Kill(){
            if (_tween == null){
                return;
            }
            // Passing false skips the tween's onComplete, so only the cancel path runs.
            _tween.Kill(false);
            _tween = null;
            InvokeCancelCallback();
        }
        
        private void InvokeCompleteCallback(){
            // Copied before clearing, so callbacks a handler sets during Invoke survive.
            var complete = OnComplete;
            OnComplete = null;
            OnCancel = null;
            complete?.Invoke(this);
        }
        
        private void InvokeCancelCallback(){
            var cancel = OnCancel;
            OnComplete = null;
            OnCancel = null;
            cancel?.Invoke(this);
        }
        
    }
}
