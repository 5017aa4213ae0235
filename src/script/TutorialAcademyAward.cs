/*
 * Teaches claiming the academy chest award in a single step. The step focuses on the chest, shows
 * a bubble, waits for the player to open the award window from the chest, and then waits until
 * that window is really open. After Execute unlocks commands, beforeComplete waits for all windows
 * to close and shows a closing bubble on the order desk, if that object exists. The tutorial is
 * skipped once any box has been opened and starts when the chest object is added.
 */
using System.Collections;
using Brirerix.Glib;
using Brirerix.locations;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script
{
    public class TutorialAcademyAward : TutorialAbstract
    {
        [Inject] public AcademyBubbleFct AcademyBubbleFct;
        [Inject] public AcademyProxyProvider AcademyProxyProvider;
        [Inject] public AcademyProxy AcademyProxy;

        /// <summary>
        /// Location object ids shared by the conditions, the step and beforeComplete.
        /// </summary>
        private readonly int _academyChestId;
        private readonly int _orderDeskId;

        public TutorialAcademyAward()
        {
            _academyChestId = 5047;
            _orderDeskId = 5013;
        }

        protected override IEnumerator execute()
        {
            yield return step(GetAcademyAward());
        }

        private IEnumerator GetAcademyAward()
        {
            var chest = LocationModule.Current.GetMediatorById(_academyChestId);
            // Without the chest the step ends at once, but step still counts it as done.
            if (chest == null)
                yield break;

            // Each auto-stop checkpoint passes a distinct key to AutoRestart.
            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyAward.GetAcademyAward.0");

            yield return b.Build(new PFocus(chest.ObjectModel, true, true));

            yield return b.Build(new BubbleShowAndWaitClose(AcademyBubbleFct.ChestAwardStart(chest)));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyAward.GetAcademyAward.1");

            // This only waits for the open to start. The next wait, on the same window key, ends
            // the step once the window is actually open.
            yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(chest, "WindowAwardKey", true));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialAcademyAward.GetAcademyAward.2");

            yield return b.Build(new PUIRootRealOpened("WindowAwardKey"));
        }

        protected override IEnumerator beforeComplete()
        {
            // Runs after Unlock, so the player can act while this waits.
            yield return b.Build(new PUIAllWindowsClosed());
            
            var orderDesk = LocationModule.Current.GetMediatorById(_orderDeskId);
            // A missing order desk skips only the closing bubble; Complete still follows.
            if (orderDesk == null)
                yield break;

            yield return b.Build(new BubbleShowAndWaitClose(AcademyBubbleFct.ChestAwardFinish(orderDesk)));
        }

        public override string Key
        {
            get { return "AcademyUpgrade"; }
        }

        public override bool SkipCondition
        {
            // A single opened box is enough to skip the tutorial.
            get { return AcademyProxy.BoxOpenCount > 0; }
        }

        public override bool StartCondition
        {
            // Both the provider check and the chest's presence are needed to start.
            get { return AcademyProxyProvider.CanOpenBox(true) && LocationModule.Current.GetObjectById(_academyChestId) != null; }
        }

        public override AsyncProccess StartEvent
        {
            // Each read builds a new listener, waiting for the chest id to be added.
            get { return new PObjAdded {ObjId = _academyChestId}; }
        }
    }
}
