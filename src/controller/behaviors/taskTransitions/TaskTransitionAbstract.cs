/*
 * Base for task transitions tracked by two flags. Start marks the transition started and runs the
 * subclass start, Complete marks it done, and Reset clears both flags and runs the subclass reset.
 * SettingGroups and FindingGroups expose arrays that subclasses fill.
 */
using System;

namespace Brirerix.controller.behaviors.taskTransitions {
    public abstract class TaskTransitionAbstract : ITaskTransition {
        private bool _isStarted;
        private bool _isDone;

        protected abstract void start();

        protected abstract void reset();

        protected int[] _settingGroups;

        protected int[] _findingGroups;

        public void Start() {
            // A second Start without a Reset between them throws, and Reset on a transition that
            // was never started does nothing.
            if (_isStarted) throw new Exception("In transition!");
            _isStarted = true;
            start();
        }

        public void Reset() {
            if (!_isStarted) return;
            _isStarted = false;
            _isDone = false;
            reset();
        }

        public bool InProcess() {
            return _isStarted;
        }

        public bool IsDone() {
            return _isDone;
        }

        public int[] SettingGroups {
            get { return _settingGroups; }
        }

        public int[] FindingGroups {
            get { return _findingGroups; }
        }

        protected void Complete() {
            // The started flag stays set, so InProcess stays true after completion until Reset.
            _isDone = true;
        }
    }
}
