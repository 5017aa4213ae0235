/*
 * Runs one tutorial as a coroutine. Execute reads the skip and start conditions once; if the
 * tutorial runs, it announces Key through TutorialStarted and, by default, waits for all windows
 * to close. It then locks commands under this process Id only while the subclass's execute runs,
 * and runs beforeComplete unlocked. Complete is called whether or not the tutorial ran. Subclasses
 * wrap each phase in step, which numbers the phases for StepCompleted listeners, and share one
 * hero, spawned by initHero and removed in destroy unless destroyHero is false.
 */
using Brirerix.comps;
using Brirerix.controller.app;
using Brirerix.locations;
using Brirerix.locations.cmds;
using Brirerix.model.proxy;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script
{
    public abstract class TutorialAbstract : AsyncProccess
    {
        [Inject] public ProccessBuilder b;
        [Inject] public ILockCmds LockCmds;
        [Inject] public ScriptUtils ScriptUtils;
        [Inject] public ILocationModule LocationModule;
        [Inject] public ILocationCmds LocationCmds;
        [Inject] public LevelsProxy LevelsProxy;
        [Inject] public SignalMng SignalMng;
        [Inject] public PRestartTutorial PRestartTutorial;

        /// <summary>
        /// Counts steps begun. A subclass whose execute has three steps reports 1, 2 and 3, then 4
        /// for beforeComplete.
        /// </summary>
        public int CurrentStep;
        public org.osflash.signals.Signal<string> TutorialStarted { get; } = new org.osflash.signals.Signal<string>();

        public abstract string Key { get; }
        public abstract bool SkipCondition { get; }
        public abstract bool StartCondition { get; }
        public abstract AsyncProccess StartEvent { get; }

        /// <summary>
        /// Created lazily by the StepCompleted getter, so callers never see null.
        /// </summary>
        private org.osflash.signals.Signal<int> _stepCompleted;
        protected BrirerixObjectMediator defaultHero;
        /// <summary>
        /// When false, destroy leaves the spawned hero in the location.
        /// </summary>
        protected bool destroyHero = true;

        public org.osflash.signals.Signal<int> StepCompleted
        {
            get { return _stepCompleted ?? (_stepCompleted = new org.osflash.signals.Signal<int>()); }
        }
        
        /// <summary>
        /// Overriding this to false lets a tutorial start while windows are still open.
        /// </summary>
        protected virtual bool WaitWindowsClose
        {
            get { return true; }
        }

        public sealed override System.Collections.IEnumerator Execute()
        {
            // If either check fails, TutorialStarted is not dispatched and the coroutine goes
            // straight to Complete.
            if (!SkipCondition && StartCondition)
            {
                TutorialStarted.dispatch(this.Key);
                
                if (WaitWindowsClose)
                {
                    yield return b.Build(new PUIAllWindowsClosed());
                }

                LockCmds.Lock(this.Id);

                yield return execute();

                // The same Id is used for Lock and Unlock.
                LockCmds.Unlock(this.Id);

                // Counted as a step, so StepCompleted also fires for the closing phase.
                yield return step(beforeComplete());
            }

            Complete();
        }

        protected abstract System.Collections.IEnumerator execute();

        /// <summary>
        /// Each call site passes its own key, one per checkpoint of a step.
        /// </summary>
        protected System.Collections.IEnumerator AutoRestart(string uniKey)
        {
            return PRestartTutorial.Execute(uniKey);
        }

        /// <summary>
        /// The counter is raised before the body runs, and yielding the nested enumerator finishes
        /// stepFunc before the dispatch. Listeners therefore receive the number of the step that
        /// just ended.
        /// </summary>
        protected System.Collections.IEnumerator step(System.Collections.IEnumerator stepFunc)
        {
            this.CurrentStep++;
            yield return stepFunc;
            StepCompleted?.dispatch(this.CurrentStep);
        }

        protected virtual System.Collections.IEnumerator beforeComplete()
        {
            yield break;
        }

        protected override void destroy()
        {
            // The null-conditional calls let destroy run even if the injected fields were never
            // set.
            ScriptUtils?.Clear(this.Id);

            if (defaultHero != null && destroyHero)
            {
                LocationCmds?.RemoveObject(defaultHero.ObjectModel);
                defaultHero = null;
            }

            base.destroy();
        }

        protected void initHero(int objectId, BrirerixObjectMediator target, int offsetX = 0, int offsetY = 0)
        {
            // Spawns only when no hero exists yet. Later calls reuse the existing hero and ignore
            // their arguments. The idle animation is started without being awaited.
            defaultHero = defaultHero ?? LocationCmds.SpawnVirtualObject(objectId, target, offsetX, offsetY);
            b.BuildAndRun(new PObjAnim(defaultHero, "idle", null), true);
        }

        protected void initHero(int objectId, IntPoint cell)
        {
            // Same reuse rule as the other overload, but no animation is started.
            defaultHero = defaultHero ?? LocationCmds.SpawnVirtualObject(objectId, cell);
        }
    }
}
