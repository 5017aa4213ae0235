/*
 * Picks and runs tutorials one at a time. Start marks each tutorial Completed (and removes it)
 * when its skip condition holds, or Waiting otherwise, then calls Define. Define runs the first
 * tutorial whose start condition holds. If none qualifies, it listens to all start events in
 * parallel, and when those complete it unsubscribes and tries again. While a tutorial runs, its
 * signals update step info and analytics. On completion the tutorial is marked Completed, stopped
 * and removed, and Define looks for the next one.
 */
namespace Brirerix.script {
    using Mivotix.Di;
    using Brirerix.locations;
    using Brirerix.model;
    using Brirerix.objects.brirerixObject.view;
    using Brirerix.utils;
    using Brirerix.analytics;
    using System.Collections.Generic;
    using Brirerix.script.scenario.common;
    using org.osflash.signals;
    using Brirerix.script.proccess.ui;
    using Brirerix.script.v2;

	public class TutorialService {
        [Inject]
        public AnalyticsCmds AnalyticsCmds;

        [Inject]
        public ProccessBuilder b;

        [Inject]
        public ScriptProxy ScriptProxy;

        [Inject]
        public ScriptCmds ScriptCmds;

        [Inject]
        public ScriptSignals ScriptSignals;

        private ParallelProccess _listeners;
        private PUIAllWindowsClosed _windowsClosed;

        public TutorialService() {
        }

        /// <summary>
        /// Every tutorial is built before its skip condition is read, whether or not it will run.
        /// </summary>
        public void Start() {
            ScriptSignals.TutorialServiceStart.dispatch();
            // Iterates a snapshot of the values, so the loop does not depend on Tutorials staying
            // unchanged while the removal command runs.
            var tutorials = new List<TutorialAbstract>(ScriptProxy.Tutorials.Values);
            for (var i = 0; i < tutorials.Count; i++) {
                var tut = tutorials[i];
                b.Build(tut);
                if (tut.SkipCondition) {
                    ScriptProxy.TutorialsStates[tut.Key] = TutorialState.Completed;
                    ScriptCmds.RemoveTutorial(tut.Key);
                } else {
                    ScriptProxy.TutorialsStates[tut.Key] = TutorialState.Waiting;
                }
            }
            Define();
        }

        /// <summary>
        /// Does nothing while start-event listeners are active or a tutorial is running, so only
        /// one tutorial is active at a time.
        /// </summary>
        private void Define() {
            if (_listeners != null) {
                return;
            }
            if (ScriptProxy.RunningTutorial != null) {
                return;
            }

            ScriptProxy.RunningTutorialKey = GetSuitableTutorial();
            if (ScriptProxy.RunningTutorial != null) {
                RunTutorial();
            } else {
                Subscribe();
            }
        }

        private string GetSuitableTutorial() {
            var tutorials = new List<TutorialAbstract>(ScriptProxy.Tutorials.Values);
            // The index advances only when nothing was removed, because RemoveAt shifts the next
            // item into slot i. For A (skip), B, C (start): A is removed, B is checked at 0, and C
            // at 1 is returned.
            for (var i = 0;
                i < tutorials.Count;) {
                var tut = tutorials[i];
                if (tut.SkipCondition) {
                    tutorials.RemoveAt(i);
                    ScriptCmds.RemoveTutorial(tut.Key);
                    continue;
                }
                if (tut.StartCondition) {
                    return tut.Key;
                }
                i++;
            }
            return null;
        }

        private void Subscribe() {

            _listeners = new ParallelProccess();
            foreach (var tut in ScriptProxy.Tutorials.Values) {
                // Skipped tutorials and those without a start event get no listener.
                if (tut.SkipCondition || tut.StartEvent == null) {
                    continue;
                }
                _listeners.Proccesses.Add(tut.Key, tut.StartEvent);
            }
            if (_listeners.Proccesses.Count > 0) {
                // If no tutorial has a start event, nothing is run and _listeners stays set.
                _listeners.CompleteSignal.addOnce(onStartEventDispatched);
                b.BuildAndRun(_listeners, true);
            }
        }

        /// <summary>
        /// Nulling _listeners reopens Define, which returns early while listeners exist.
        /// </summary>
        private void Unsubscribe() {
            if (_listeners == null) {
                return;
            }
            _listeners.Destroy();
            _listeners.CompleteSignal.remove(onStartEventDispatched);
            _listeners = null;
        }

        /// <summary>
        /// Ignores which event fired and re-checks every start condition from scratch.
        /// </summary>
        private void onStartEventDispatched(AsyncProccess process) {
            Unsubscribe();
            Define();
        }

        /// <summary>
        /// Handlers are attached before the tutorial is built and run, so its first step and start
        /// signals are caught.
        /// </summary>
        private void RunTutorial() {
            if (!ScriptProxy.HasRunningTutorial) {
                return;
            }
            AnalyticsCmds.TutorialStart(ScriptProxy.RunningTutorialKey);
            ScriptProxy.RunningTutorial.StepCompleted.add(onStepCompleted);
            ScriptProxy.RunningTutorial.CompleteSignal.addOnce(onTutorialCompleted);
            ScriptProxy.RunningTutorial.TutorialStarted.add(onTutStarted);
            ScriptProxy.TutorialsStates[ScriptProxy.RunningTutorialKey] = TutorialState.Started;
            b.BuildAndRun(ScriptProxy.RunningTutorial, true);
        }

        /// <summary>
        /// Detaches the handlers, reports completion, removes the tutorial and clears the key,
        /// which makes HasRunningTutorial false for the next Define.
        /// </summary>
        private void StopTutorial() {
            if (!ScriptProxy.HasRunningTutorial) {
                return;
            }

            ScriptProxy.RunningTutorial.StepCompleted.remove(onStepCompleted);
            ScriptProxy.RunningTutorial.TutorialStarted.remove(onTutStarted);
            ScriptProxy.RunningTutorial.CompleteSignal.remove(onTutorialCompleted);
            AnalyticsCmds.TutorialComplete(ScriptProxy.RunningTutorialKey);
            ScriptCmds.RemoveTutorial(ScriptProxy.RunningTutorialKey);
            ScriptProxy.RunningTutorialKey = null;
        }

        private void onTutStarted(string key) {
            ScriptProxy.SetStepInfo();
        }

        /// <summary>
        /// The state must be written before StopTutorial, because StopTutorial nulls
        /// RunningTutorialKey.
        /// </summary>
        private void onTutorialCompleted(AsyncProccess process) {
            ScriptProxy.TutorialsStates[ScriptProxy.RunningTutorialKey] = TutorialState.Completed;
            StopTutorial();
            Define();
        }

        /// <summary>
        /// Stores the current step in the proxy, then reports the index received from the tutorial.
        /// </summary>
        private void onStepCompleted(int stepIndex) {
            if (!ScriptProxy.HasRunningTutorial) {
                return;
            }
            ScriptProxy.SetStepInfo();
            AnalyticsCmds.TutorialStep(stepIndex, ScriptProxy.RunningTutorialKey);
        }
    }
}
