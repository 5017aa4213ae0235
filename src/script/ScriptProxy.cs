/*
 * Shared tutorial state. Tutorials maps keys to tutorial objects, and TutorialsStates holds each
 * key's state. RunningTutorialKey selects the active tutorial, and the derived properties read it.
 * TutorialStepInfo keeps a step for each key, and a lazily created map records restarted ids.
 */
namespace Brirerix.script {
    using System.Collections.Generic;
    using Mivotix.Di;
    using Brirerix.model;
    using Brirerix.locations;
    using Brirerix.objects.brirerixObject.view;
    using global::Glib.utils;

    public class ScriptProxy {
        public readonly Dictionary<string, int> TutorialStepInfo
            = new Dictionary<string, int>();

        public readonly Dictionary<string, TutorialAbstract> Tutorials
            = new Dictionary<string, TutorialAbstract>();
        public readonly Dictionary<string, TutorialState> TutorialsStates
            = new Dictionary<string, TutorialState>();
        public string RunningTutorialKey;
        /// <summary>
        /// Created on the first AddRestarted; only key presence matters, since the stored value is
        /// always true.
        /// </summary>
        private Dictionary<string, bool> _restartMap;

        public List<string> PreparedTutorials = new List<string>();

        public ScriptProxy() {
        }

        public bool HasRunningTutorial {
            get { return RunningTutorial != null; }
        }

        public int RunningTutorialStep {
            // Gives -1 when no tutorial is running, so callers get a number in every case.
            get { return RunningTutorial?.CurrentStep ?? -1; }
        }

        public string TutorialState {
            get {
                // For example, key "Trees" at step 2 gives "Trees.2"; with no running tutorial it
                // gives an empty string.
                return HasRunningTutorial
                    ? $"{RunningTutorialKey}.{RunningTutorialStep}"
                    : string.Empty;
            }
        }

        public bool IsRestarted(string id) {
            return _restartMap != null && _restartMap.ContainsKey(id);
        }

        public void AddRestarted(string id) {
            if (_restartMap == null) {
                _restartMap = new Dictionary<string, bool>();
            }
            _restartMap[id] = true;
        }

        public void ClearRestarted() {
            if (_restartMap != null) {
                _restartMap.Clear();
            }
        }

        /// <summary>
        /// Only updates keys already present in TutorialStepInfo; it never adds a new entry for the
        /// running tutorial.
        /// </summary>
        public void SetStepInfo() {
            if (!HasRunningTutorial) {
                return;
            }
            if (TutorialStepInfo.ContainsKey(RunningTutorialKey)) {
                TutorialStepInfo[RunningTutorialKey] = RunningTutorialStep;
            }
        }

        /// <summary>
        /// A null or empty key gives null without a dictionary lookup, so clearing
        /// RunningTutorialKey is enough to mark nothing as running.
        /// </summary>
        public TutorialAbstract RunningTutorial {
            get {
                return string.IsNullOrEmpty(RunningTutorialKey)
                    ? null
                    : Tutorials.Get(RunningTutorialKey);
            }
        }
    }
}
