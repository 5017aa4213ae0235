/*
 * Fires an animator trigger on a task's target and completes in one of three ways: when the named
 * state exits, when the target's game object is found destroyed or inactive on an
 * AppSignals.Update tick, or at once when there is no target or no animations. Completion clears
 * the task, invokes its CompleteClb and then dispatches OnCompleted with the task's Uid. Init must
 * be called before execute, and it throws while a task with a target is still held. Reset drops
 * the task without callbacks, returns the animator to its defaults and removes all OnCompleted
 * listeners.
 */
using Brirerix.app;
using Glib.utils.commands;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.core.animations
{
    public class CmdPlayUIAnim : ICommand
    {
        [Inject]
        public AppSignals AppSignals;
        
        private UIAnimTask _task;
        private CompAnimatorUtil _animation;
        private org.osflash.signals.Signal<string> _onCompleted;

        public org.osflash.signals.Signal<string> OnCompleted
        {
            get
            {
                if (_onCompleted == null)
                    _onCompleted = new org.osflash.signals.Signal<string>();
                return _onCompleted;
            }
        }

        public CmdPlayUIAnim Init(UIAnimTask task)
        {
            // Only a completed or reset command, or one whose task has no target, can take a new
            // task.
            if (_isExecuted())
                throw new System.Exception($"Cmd is executed! Target={_task.Target} AnimName={_task.AnimName}");
            this._task = task;
            return this;
        }

        private bool _isExecuted()
        {
            return this._task != null && this._task.Target != null;
        }

        public void execute()
        {
            if(_task == null || _task.Target == null || _task.Target.gameObject == null || !_task.Target.gameObject.activeInHierarchy || _task.Target.Animations == null)
            {
                // Completes right away without subscribing, so the callback still runs for an
                // unusable target.
                this._complete();
                return;
            }
            AppSignals.Update.add(OnUpdate);
            this._animation = this._task.Target.Animations;
            if (!string.IsNullOrEmpty(_task.AnimName))
            {
                // With no AnimName, nothing listens for the state, so the command ends only
                // through the inactive-target check or Reset.
                this._animation.StateExit.addOnce(this.AnimComplete, this._task.AnimName);
            }
            this._animation.SetAnimatorTrigger(this._task.TriggerName);
        }

        private void OnUpdate()
        {
            if (!_isExecuted())
                return;
            // Unity's null comparison also treats a destroyed game object as null.
            if (_task.Target.gameObject == null || !_task.Target.gameObject.activeInHierarchy)
            {
                _complete();
            }
        }

        private void AnimComplete()
        {
            this._complete();
        }

        private void _complete()
        {
            AppSignals.Update.remove(OnUpdate);
            if (this._task == null)
                return;
            System.Action complete = this._task.CompleteClb;
            // The callback is taken off the task before it runs, so it cannot run twice. _task is
            // cleared before the callbacks, so they may call Init again.
            this._task.CompleteClb = null;
            var uid = _task.Uid;
            if (this._task != null)
            {
                if (this._animation != null)
                {
                    if (!string.IsNullOrEmpty(_task.AnimName))
                    {
                        this._animation.StateExit.remove(this.AnimComplete, this._task.AnimName);
                    }

                    this._animation = null;
                }

                this._task = null;
            }

            if (complete != null)
                complete();
            if(_onCompleted != null)
                _onCompleted.dispatch(uid);
        }

        public void Reset()
        {
            AppSignals.Update.remove(OnUpdate);
            if (this._task != null)
            {
                if (this._animation != null)
                {
                    if (!string.IsNullOrEmpty(_task.AnimName))
                    {
                        this._animation.StateExit.remove(this.AnimComplete, this._task.AnimName);
                    }
                    
                    this._animation.ResetToDefault();
                    this._animation = null;
                }

                this._task = null;
            }

            if (this._onCompleted != null)
                this._onCompleted.removeAll();
        }
    }
}
