/*
 * Teaches repairing the balancer tent and opening its window, using a virtual hero spawned at
 * Const.PersonSpawnCell. In the first step the hero walks into the crashed tent, the player is
 * asked to repair it, and the step waits for the crashed tent to be replaced by the opened one. In
 * the second step the tent is put in TutorialMode, the hero walks to it, and the player is guided
 * to open BalancerWindow until it is really open. The tutorial starts on the first level-up that
 * reaches level 7 and is skipped once the opened tent exists. Its own destroy turns TutorialMode
 * off, clears script state and removes the hero unless the balancer is active.
 */
using System.Collections;
using Brirerix.Glib;
using Brirerix.locations;
using Brirerix.model.provider;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.scenario;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script
{
    public class TutorialBalancerBuild : TutorialAbstract
    {
        [Inject] public BalancerBubbleFct BalancerBubbleFct;
        [Inject] public BalancerProvider BalancerProvider;

        /// <summary>
        /// Hero object id passed to initHero, and the ids of the crashed and opened tent objects.
        /// </summary>
        private readonly int _heroObjId;
        private readonly int _tentCrashedObjId;
        private readonly int _tentOpenedObjId;

        public TutorialBalancerBuild()
        {
            _heroObjId = 824;
            _tentCrashedObjId = 5028;
            _tentOpenedObjId = 5030;
        }

        protected override IEnumerator execute()
        {
            yield return step(RepairTent());
            yield return step(OpenUi());
        }

        protected override void destroy()
        {
            // Turns TutorialMode back off even when the tutorial stops partway through OpenUi.
            var tent = LocationModule?.Current.GetMediatorById(_tentOpenedObjId) as BalancerMediator;
            if (tent != null)
            {
                tent.TutorialMode = false;
            }

            ScriptUtils?.Clear(Id);

            // The && binds tighter than ||, so this returns when the provider exists and is
            // active, or when there is no hero. For example, a null provider with a spawned hero
            // leads to the hero's removal.
            if (BalancerProvider != null && BalancerProvider.IsActive() || defaultHero == null)
                return;
            LocationCmds?.RemoveObject(defaultHero.ObjectModel);
            defaultHero = null;
        }

        private IEnumerator RepairTent()
        {
            var tentCrashed = LocationModule.Current.GetMediatorById(_tentCrashedObjId);
            if (tentCrashed == null)
                yield break;

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialBalancerBuild.RepairTent.0");

            // OpenUi calls initHero again and reuses the hero spawned here.
            initHero(_heroObjId, Const.PersonSpawnCell);

            yield return b.Build(ObjectMoveSeqFacade.ToTentIn(defaultHero, tentCrashed, true, "walking"));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialBalancerBuild.RepairTent.1");

            // Not awaited, so the animation plays while the bubble is shown.
            b.BuildAndRun(new PObjAnim(defaultHero, "attention", "idle"), true);

            yield return b.Build(new BubbleShowAndWaitClose(BalancerBubbleFct.RepairTent(defaultHero, tentCrashed)));

            // Finishes when the crashed tent is replaced by the opened tent's id.
            yield return b.Build(ObjectPickoutFacade.WaitReplace(tentCrashed, _tentOpenedObjId, true));

            yield return b.Build(new PObjAnim(defaultHero, "great", "idle"));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialBalancerBuild.RepairTent.2");
        }

        private IEnumerator OpenUi()
        {
            // If the object is missing or is not a BalancerMediator, the step ends.
            var tentOpened = LocationModule.Current.GetMediatorById(_tentOpenedObjId) as BalancerMediator;
            if (tentOpened == null)
                yield break;

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialBalancerBuild.OpenUi.0");

            // Set before the walk and focus. It is reset only in destroy.
            tentOpened.TutorialMode = true;

            // Spawns a hero if the first step ended before spawning one.
            initHero(_heroObjId, Const.PersonSpawnCell);

            yield return b.Build(ObjectMoveFacade.WalkToObject(defaultHero, tentOpened, 4, 4, true, "walking"));

            yield return b.Build(new PFocus(tentOpened.ObjectModel, true, true));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialBalancerBuild.OpenUi.1");

            b.BuildAndRun(new PObjAnim(defaultHero, "attention", "idle"), true);

            yield return b.Build(new BubbleShowAndWaitClose(BalancerBubbleFct.OpenUI(defaultHero, tentOpened)));

            yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(tentOpened, "BalancerWindow", true));

            yield return b.Build(new PUIRootRealOpened("BalancerWindow"));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialBalancerBuild.OpenUi.2");
        }

        public override string Key
        {
            get { return "BalancerBuild"; }
        }

        public override bool SkipCondition
        {
            // Skips the tutorial when the opened tent is already in the location.
            get { return !(LocationModule.Current.GetObjectById(_tentOpenedObjId) == null); }
        }

        public override bool StartCondition
        {
            // Read by Execute and again by the StartEvent listener on each level-up.
            get { return LevelsProxy.Level >= 7; }
        }

        public override AsyncProccess StartEvent
        {
            get
            {
                // The signal's value is ignored; StartCondition is checked on every level-up.
                return new PSgnListener<int>
                {
                    Sgn = SignalMng.LEVEL_UP,
                    checkFunc = s => StartCondition
                };
            }
        }
    }
}
