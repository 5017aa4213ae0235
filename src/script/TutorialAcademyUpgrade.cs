/*
 * Teaches repairing the academy and upgrading two recipes, in three ordered steps. RepairAcademy
 * waits for the crashed academy object to be replaced by the repaired one. Each upgrade step then
 * checks that its element can be upgraded by cards and that the repaired academy exists before
 * guiding the player into AcademyWindow. The second step reopens that window only if it is closed.
 * Both steps delegate the card flow to waitCardUpgrade. Only the second step then guides closing
 * AcademyWindow and shows the finishing bubble. The tutorial starts on the first level-up that
 * reaches level 10.
 */
using System.Collections;
using Glib.utils;
using Brirerix.Glib;
using Brirerix.Glib.utils.commands;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.locations;
using Brirerix.model.provider;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script
{
    public class TutorialAcademyUpgrade : TutorialAbstract
    {
        [Inject] public UIRootMngProxy UIRootMngProxy;
        [Inject] public controller.academy.AcademySignals AcademySignals;
        [Inject] public AcademyBubbleFct AcademyBubbleFct;
        [Inject] public AcademyProxyProvider AcademyProxyProvider;
        [Inject] public GuiSignals GuiSignals;

        /// <summary>
        /// The repair step waits for the first id to be replaced by the second, and the upgrade
        /// steps look up the second.
        /// </summary>
        private readonly int _academyCrashedObjId;
        private readonly int _academyObjId;
        /// <summary>
        /// Element ids passed to the academy provider and used to build the card pickout link.
        /// </summary>
        private readonly int _firstElementId;
        private readonly int _secondElementId;

        public TutorialAcademyUpgrade()
        {
            _academyCrashedObjId = 5034;
            _academyObjId = 5036;
            _firstElementId = 18;
            _secondElementId = 72;
        }

        protected override IEnumerator execute()
        {
            // Each step can end early when its preconditions fail, yet the step counter still
            // advances for it.
            yield return step(RepairAcademy());
            yield return step(UpgradeRecipe1());
            yield return step(UpgradeRecipe2());
        }

        private IEnumerator RepairAcademy()
        {
            var academyCrashed = LocationModule.Current.GetMediatorById(_academyCrashedObjId);
            // An absent crashed object ends the step without guidance.
            if (academyCrashed == null)
                yield break;

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyUpgrade.RepairAcademy.0");

            yield return b.Build(new PFocus(academyCrashed.ObjectModel, true, true));

            yield return b.Build(new BubbleShowAndWaitClose(AcademyBubbleFct.RepairAcademy(academyCrashed)));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyUpgrade.RepairAcademy.1");

            // Finishes when the crashed object is replaced by an object with the repaired id.
            yield return b.Build(ObjectPickoutFacade.WaitReplace(academyCrashed, _academyObjId, true));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyUpgrade.RepairAcademy.2");
        }

        private IEnumerator UpgradeRecipe1()
        {
            // Skips this lesson when the element cannot be upgraded by cards.
            if (!AcademyProxyProvider.CanUpgradeByCards(_firstElementId))
                yield break;

            var academy = LocationModule.Current.GetMediatorById(_academyObjId);
            // The repaired academy is absent if the repair step ended early without a replacement.
            if (academy == null)
                yield break;

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyUpgrade.UpgradeRecipe1.0");

            yield return b.Build(new PFocus(academy.ObjectModel, true, true));

            yield return b.Build(new BubbleShowAndWaitClose(AcademyBubbleFct.UpgradeStart(academy)));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyUpgrade.UpgradeRecipe1.1");

            yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(academy, "AcademyWindow", true));

            yield return b.Build(new PUIRootRealOpened("AcademyWindow"));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyUpgrade.UpgradeRecipe1.2");

            yield return waitCardUpgrade(_firstElementId);
        }

        private IEnumerator UpgradeRecipe2()
        {
            if (!AcademyProxyProvider.CanUpgradeByCards(_secondElementId))
                yield break;

            var academy = LocationModule.Current.GetMediatorById(_academyObjId);
            if (academy == null)
                yield break;

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyUpgrade.UpgradeRecipe2.0");

            // The first recipe's flow closes only the card windows, so AcademyWindow may still be
            // open. In that case the flow goes straight to the card.
            if (!UIRootMngProxy.IsMediatorOpen("AcademyWindow"))
            {
                yield return b.Build(new PFocus(academy.ObjectModel, true, true));
                yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(academy, "AcademyWindow", true));
                yield return b.Build(new PUIRootRealOpened("AcademyWindow"));

                if (Settings.UseTutorialAutoStop)
                    yield return AutoRestart("TutorialAcademyUpgrade.UpgradeRecipe2.1");
            }

            yield return waitCardUpgrade(_secondElementId);

            // Closing AcademyWindow is guided only here, after the second upgrade.
            yield return b.Build(UIPickoutFacade.WaitUiClosed(UILinks.BTN_CLOSE_ACADEMY, "AcademyWindow", "PickoutClickRightTop"));
            yield return b.Build(new BubbleShowAndWaitClose(AcademyBubbleFct.UpgradeFinish(academy)));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyUpgrade.UpgradeRecipe2.2");
        }

        private IEnumerator waitCardUpgrade(int elementId)
        {
            // The link is ACADEMY_CARD with the element id appended; for id 18 it ends in "18".
            // The pickout waits for AcademyCardWindow to begin opening.
            yield return b.Build(new PUIPickout(UILinks.ACADEMY_CARD + elementId,
                new PUIRootOpenStart("AcademyCardWindow"), "PickoutClick"));

            // Waits for the upgrade signal for this element from AcademySignals.
            yield return b.Build(UIPickoutFacade.WaitRecipeUpgrade(AcademySignals, elementId));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialCows.BuyCow.2");

            // Repeats until AcademyHeartWindow is open and has no transition in process. While one
            // runs, the loop waits on the transition's completion and on a conflict resolution for
            // that window key, then checks again.
            while (true)
            {
                yield return b.Build(new PUIRootRealOpened("AcademyHeartWindow"));

                var uiTransition = UIRootMngProxy.Transitions.Get("AcademyHeartWindow");
                // With no transition registered, or one already finished, the heart window is
                // treated as settled.
                if (uiTransition == null || !uiTransition.InProcess())
                    break;

                var pp = new ParallelProccess();
                pp.Proccesses.Add("TransitionComplete", b.Build(new PSgnListener<IAsyncCom> { Sgn = uiTransition.OnComplete }));
                pp.Proccesses.Add("UIRootConflictResolved",
                    b.Build(new PSgnListener<UIRootData>
                    {
                        Sgn = GuiSignals.UIRootConflictResolved,
                        checkFunc = data => data.UniKey == "AcademyHeartWindow"
                    }));
                yield return b.Build(pp);
            }

            // Closes the heart window first, then the card window, each through its own button.
            yield return b.Build(UIPickoutFacade.WaitUiClosed(UILinks.CARD_HEART_BTN, "AcademyHeartWindow", "PickoutClick"));
            yield return b.Build(UIPickoutFacade.WaitUiClosed(UILinks.CARD_WINDOW_CLOSE_BTN, "AcademyCardWindow", "PickoutClickRightTop"));
        }

        public override string Key
        {
            get { return "AcademyBuild"; }
        }

        public override bool SkipCondition
        {
            // The tutorial runs if at least one of the two elements still has a free upgrade.
            get { return !AcademyProxyProvider.IsFreeUpgrade(_firstElementId) && !AcademyProxyProvider.IsFreeUpgrade(_secondElementId); }
        }

        public override bool StartCondition
        {
            get { return LevelsProxy.Level >= 10; }
        }

        public override AsyncProccess StartEvent
        {
            // The signal's value is ignored, and StartCondition is re-read on each level-up.
            get { return new PSgnListener<int>{Sgn = SignalMng.LEVEL_UP, checkFunc = s => StartCondition}; }
        }
    }
}
