/*
 * Guides the player through opening a balancer box: start unpacking a slot, skip the wait, then
 * collect the result, and ends with a hero scene. execute runs the three stages in order. Each
 * stage first reads the box slot states and returns at once when its stage is already past or
 * cannot happen, so a restarted tutorial goes on from the right stage. Whenever BalancerWindow is
 * closed, waitBalancerUiOpen walks the hero to the tent and waits for the player to open the
 * window from the box. That helper turns on tutorial mode for the tent, and destroy turns it off
 * again.
 */
using System.Collections;
using Brirerix;
using Brirerix.comps;
using Brirerix.gui;
using Brirerix.gui.controls;
using Brirerix.gui.controls.balancer;
using Brirerix.gui.core;
using Brirerix.model.balancer;
using Brirerix.model.box;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.modules.profileOptions;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script;
using Brirerix.script.proccess.ui;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.script
{
    public class TutorialBalancerUnpack : TutorialAbstract
    {
        [Inject]
        public BalancerSignals BalancerSignals;

        [Inject]
        public BalancerProvider BalancerProvider;

        [Inject]
        public BoxSignals BoxSignals;

        [Inject]
        public BoxProxy BoxProxy;

        [Inject]
        public BoxProxyProvider BoxProxyProvider;

        [Inject]
        public UserProxy UserProxy;

        [Inject]
        public UIRootMngProxy UIRootMngProxy;

        [Inject]
        public ProfileOptions ProfileOptions;

        [Inject]
        public BalancerBubbleFct BalancerBubbleFct;

        private readonly int _heroObjId;

        private readonly int _tentOpenedObjId;

        public TutorialBalancerUnpack()
        {
            // Fixed object ids: the hero template that initHero spawns, and the opened tent that
            // serves both as the walk target and as the BalancerMediator whose tutorial mode is
            // toggled.
            _heroObjId = 824;
            _tentOpenedObjId = 5030;
        }

        /// <summary>
        /// Stages run strictly in this order, each wrapped in step, and any of them may end at
        /// once. For example, with a slot already in UNPACK_COMPLETE, StartUnpack returns
        /// immediately while CollectBox still finds that slot.
        /// </summary>
        protected override IEnumerator execute()
        {
            yield return step(StartUnpack());
            yield return step(SkipUnpack());
            yield return step(CollectBox());
        }

        protected override void destroy()
        {
            // On teardown the tent's tutorial mode is switched off if the tent is present, undoing
            // what waitBalancerUiOpen switched on.
            BrirerixObjectMediator tent = LocationModule == null ? null : LocationModule.Current.GetMediatorById(_tentOpenedObjId);
            if (tent != null)
            {
                ((BalancerMediator)tent).TutorialMode = false;
            }
            ScriptUtils?.Clear(Id);
            // The hero is kept while the balancer is active, which matches beforeComplete clearing
            // destroyHero in that case. Otherwise the spawned hero object is removed from the
            // location and the reference dropped.
            if ((BalancerProvider != null && BalancerProvider.IsActive()) || defaultHero == null)
            {
                return;
            }
            LocationCmds?.RemoveObject(defaultHero.ObjectModel);
            defaultHero = null;
        }

        private IEnumerator StartUnpack()
        {
            // A slot that is already unpacked or still unpacking means this stage is past. Only an
            // INACTIVE slot lets the stage run.
            BoxSlotModel slot = BoxProxy.GetSlotByState(SlotState.UNPACK_COMPLETE);
            if (slot != null)
            {
                yield break;
            }

            slot = BoxProxy.GetSlotByState(SlotState.UNPACK_ACTIVE);
            if (slot != null)
            {
                yield break;
            }

            slot = BoxProxy.GetSlotByState(SlotState.INACTIVE);
            if (slot == null)
            {
                yield break;
            }


            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.StartUnpack.0");
            // The hero walk and box pickout are used only when the window is not already on
            // screen.
            if (!UIRootMngProxy.IsMediatorOpen("BalancerWindow"))
            {
                yield return waitBalancerUiOpen(slot.Index);

                if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.StartUnpack.1");
            }

            var mediator = UIRootMngProxy.GetOpenedMediator("BalancerWindow") as UIBalancerWindow;
            // If the window is still moving into its BOXES state, the step waits for
            // TransitionComplete so the start button is highlighted only after it is in place.
            if (mediator != null && mediator.StateMachine.InTransition && mediator.StateMachine.TargetState == "BOXES")
            {
                yield return b.Build(new PSgnListener() {Sgn = mediator.StateMachine.TransitionComplete});
            }

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.StartUnpack.2");
            yield return b.Build(new BubbleShowAndWaitClose(BalancerBubbleFct.OpenBoxStart()));
            // The link name is the start button name plus the slot index. The step ends only when
            // SlotStartCraft fires with this slot's index, and checkFunc ignores starts on other
            // slots.
            yield return b.Build(new PUIPickout(UILinks.BOX_START_BTN + slot.Index, new PSgnListener<int>() {Sgn = BoxSignals.SlotStartCraft, checkFunc = s => s == slot.Index}));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.StartUnpack.3");
        }

        private IEnumerator SkipUnpack()
        {
            // With no slot from GetFreeSlot the stage ends before any UI is touched.
            var slot = BoxProxyProvider.GetFreeSlot();
            if (slot == null)
            {
                yield break;
            }

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.SkipUnpack.0");
            if (!UIRootMngProxy.IsMediatorOpen("BalancerWindow"))
            {
                yield return waitBalancerUiOpen(slot.Index);
                
                if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.SkipUnpack.1");
            } 
            
            // The slot is asked for again because it can change while the player walks to the tent
            // and opens the window. A null result here also ends the stage.
            slot = BoxProxyProvider.GetFreeSlot();
            if (slot == null)
            {
                yield break;
            }

            // Highlights this slot's skip button and waits until SlotWorkComplete reports the same
            // slot index.
            yield return b.Build(new PUIPickout(UILinks.BOX_SKIP_BTN + slot.Index, new PSgnListener<int>() {Sgn = BoxSignals.SlotWorkComplete, checkFunc = s => s == slot.Index}));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.SkipUnpack.2");
        }

        private IEnumerator CollectBox()
        {
            // Only a slot in UNPACK_COMPLETE can be collected. Its index chooses both the box
            // object the window is opened from and the slot to highlight.
            BoxSlotModel slot = BoxProxy.GetSlotByState(SlotState.UNPACK_COMPLETE);
            if (slot == null)
            {
                yield break;
            }

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.CollectBox.0");
            if (!UIRootMngProxy.IsMediatorOpen("BalancerWindow"))
            {
                yield return waitBalancerUiOpen(slot.Index);
            }

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.CollectBox.1");
            // The whole slot is highlighted, and the stage ends when SlotCollected reports this
            // slot's index.
            yield return b.Build(new PUIPickout(UILinks.BOX_SLOT + slot.Index, new PSgnListener<int>() {Sgn = BoxSignals.SlotCollected, checkFunc = s => s == slot.Index}));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialBalancerUnpack.CollectBox.2");
        }

        /// <summary>
        /// After every window closes, the hero is placed near the tent, spawned at offset 4,4 if no
        /// hero exists yet. The camera focuses on the hero, then the finish bubble and a cheer
        /// animation play. Without the tent nothing is shown.
        /// </summary>
        protected override IEnumerator beforeComplete()
        {
            yield return b.Build(new PUIAllWindowsClosed());

            var tent = LocationModule.Current.GetMediatorById(_tentOpenedObjId);
            if (tent == null)
            {
                yield break;
            }

            if (defaultHero == null)
            {
                initHero(_heroObjId, tent, 4, 4);
            }

            yield return b.Build(new PFocus(defaultHero.ObjectModel));
            yield return b.Build(new BubbleShowAndWaitClose(BalancerBubbleFct.OpenBoxFinish(defaultHero)));
            yield return b.Build(new PObjAnim(defaultHero, "great"));

            // While the balancer is active, the hero stays where it is and destroyHero is cleared
            // so the hero survives completion. Otherwise it walks to offset 2,2 from the tent.
            if (BalancerProvider.IsActive())
            {
                destroyHero = false;
                yield break;
            }

            yield return b.Build(ObjectMoveFacade.WalkToObject(defaultHero, tent, 2, 2));
        }

        /// <summary>
        /// Needs the tent mediator, the box object model for slotIndex and that box's mediator. If
        /// any of them is missing it returns quietly, and the caller goes on without the window
        /// having been opened here.
        /// </summary>
        private IEnumerator waitBalancerUiOpen(int slotIndex)
        {
            yield return b.Build(new PUIAllWindowsClosed());

            var tent = LocationModule.Current.GetMediatorById(_tentOpenedObjId);
            if (tent == null)
            {
                yield break;
            }

            var boxObject = BoxProxy.GetObjectModel(slotIndex) as BoxObjectModel;
            if (boxObject == null)
            {
                yield break;
            }

            var box = LocationModule.Current.GetMediator(boxObject.Uid) as BoxMediator;
            if (box == null)
            {
                yield break;
            }

            ((BalancerMediator)tent).TutorialMode = true;

            // The hero spawns at offset 4,4 from the tent and walks to the same offset. The camera
            // then moves to the box, and the step waits for the player to open BalancerWindow from
            // it and for the window to be really open.
            initHero(_heroObjId, tent, 4, 4);

            yield return b.Build(ObjectMoveFacade.WalkToObject(defaultHero, tent, 4, 4, true));
            yield return b.Build(new PFocus(box.ObjectModel));
            yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(box, "BalancerWindow", true));
            yield return b.Build(new PUIRootRealOpened("BalancerWindow"));
        }

        public override string Key
        {
            get { return "BalancerUnpack"; }
        }

        public override bool SkipCondition
        {
            // Skipped for good once the profile records that the first balancer box was opened.
            get { return ProfileOptions.firstBalancerBoxOpened.isTrue(); }
        }

        public override bool StartCondition
        {
            // Starts only while at least one box slot is not empty.
            get { return BoxProxy.HasNotEmptySlot(); }
        }

        public override AsyncProccess StartEvent
        {
            // Triggered by GetAward when its first argument equals the current user's Gid. The
            // second argument is not checked.
            get { return new PSgnListener<int, int>(){Sgn = BalancerSignals.GetAward, checkFunc = (s, t)=> s == UserProxy.Gid}; }
        }

        protected override bool WaitWindowsClose
        {
            // Returns false. The stages wait for windows themselves through PUIAllWindowsClosed
            // before moving the hero.
            get { return false; }
        }
    }
}
