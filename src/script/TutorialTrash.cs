/*
 * Runs a tutorial in which the hero goes to a trash object and the player clears it with an item
 * of group 1006 held in resources. TrashStartEvent completes on the next AppSignals.Update once
 * the player's level is at least _level and a group 1006 item is held. It re-checks these
 * conditions whenever a group 1006 item is processed or the required level is reached.
 * HarvestTrash picks a trash object that this item can clear, focuses the hero on it and calls
 * FlagsCmds.Hide for this tutorial's Id while the bubble and collection run. It then calls
 * FlagsCmds.Show again, and destroy also calls Show so an early stop leaves nothing hidden.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.comps;
using Brirerix.confs;
using Brirerix.controller.flags;
using Brirerix.gameObjs.trash;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.profileOptions;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Brirerix.app;
using Mivotix.Di;

namespace Brirerix.script
{
    class TutorialTrash : TutorialAbstract
    {
        [Inject]
        public ResourceSignals ResourceSignals;

        [Inject]
        public MainBubbleFct MainBubbleFct;

        [Inject]
        public IItemInfoProvider ItemInfoProvider;

        [Inject]
        public ProfileOptions ProfileOptions;

        [Inject]
        public ResourceProxyProvider ResourceProxyProvider;

        [Inject]
        public FlagsCmds FlagsCmds;

        [Inject]
        public AppSignals AppSignals;

        [Inject]
        public Brirerix.model.provider.MapAreaProvider MapAreaProvider;

        private readonly int _heroObjId;
        private readonly int _level;

        public TutorialTrash()
        {
            _heroObjId = 817;
            // Minimum level for StartCondition, passed to the start event as Level.
            _level = 7;
        }

        protected override IEnumerator execute()
        {
            yield return step(HarvestTrash());
        }

        protected override void destroy()
        {
            // Shows the flag again even if HarvestTrash stopped between Hide and Show.
            FlagsCmds.Show(Id);
            base.destroy();
        }

        private IEnumerator HarvestTrash()
        {
            // Uses the first held item of group 1006; if there is none, or its count is zero or
            // less, the step ends.
            var inputItem = ResourceProxyProvider.GetItemByGroup(1006);

            if (inputItem == null || inputItem.count <= 0)
                yield break;

            var location = LocationModule.Current;
            var trashObjects = location.GetObjectsByType(ModuleId.TRASH.key);
            var objects = new List<BrirerixObjectModel>(trashObjects.Count);

            foreach (BrirerixObjectModel trash in trashObjects)
            {
                var info = trash.Info.GetModuleInfo<TrashInfo>();

                // A trash object qualifies only if its input equals the held item, the held count
                // covers the required count, it has exactly one input, its main module condition
                // passes and its cell lies in an opened map area.
                if (info?.InputItem != null && info.InputItem.itemEquals(inputItem) &&
                    inputItem.count >= info.InputItem.count && info.Input.Count == 1 &&
                    trash.Info.MainModuleInfo.CheckCondition() && MapAreaProvider.CheckPointInOpenedArea(trash.X, trash.Y))
                {
                    objects.Add(trash);
                }
            }

            if (objects.Count == 0)
                yield break;

            // Candidates are ordered by scenario.Const.CenterSorter and the first one is used.
            objects.Sort(scenario.Const.CenterSorter);

            var objectId = objects[0].Info.Id;
            var trashMediator = location.GetMediatorById(objectId);

            if (trashMediator == null)
                yield break;

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialTrash.HarvestTrash.0");

            // The hero is placed at one cell past the object's width and one cell short of its
            // height; a 2 by 2 object gives offsets 3 and 1. RunToObject receives the same
            // offsets.
            initHero(_heroObjId, trashMediator, trashMediator.ObjectModel.Width + 1, trashMediator.ObjectModel.Height - 1);

            yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, trashMediator,
                trashMediator.ObjectModel.Width + 1,
                trashMediator.ObjectModel.Height - 1, true, "running"));

            yield return b.Build(new PFocus(trashMediator.ObjectModel, true, true));

            // Hidden only from focus until CollectTrash finishes; the Show call below undoes it.
            FlagsCmds.Hide(Id);

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialTrash.HarvestTrash.1");

            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.TrashHarvestStart(trashMediator)));

            // Waits until the chosen trash object has been collected.
            yield return b.Build(new CollectTrash(trashMediator));

            FlagsCmds.Show(Id);

            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.TrashHarvestComplete(defaultHero)));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialTrash.HarvestTrash.2");
        }

        protected override IEnumerator beforeComplete()
        {
            // With no hero set, the animation and exit are skipped.
            if (defaultHero == null) yield break;

            yield return b.Build(new PObjAnim(defaultHero, "great"));
            yield return b.Build(ObjectMoveSeqFacade.BridgeCrossOut(defaultHero, false, "running"));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialTrash.beforeComplete.0");
        }

        #region Overrides of TutorialAbstract

        public override string Key
        {
            get { return "Trash"; }
        }

        public override bool SkipCondition
        {
            // Skipped once the profile option firstTrashRemoved is true.
            get { return ProfileOptions.firstTrashRemoved.isTrue(); }
        }

        public override bool StartCondition
        {
            get
            {
                // Needs a positive count of group 1006 items and a level of at least _level;
                // TrashStartEvent checks the same pair.
                return ResourceProxyProvider.GetCountByGroup(1006) > 0 && LevelsProxy.Level >= _level;
            }
        }

        /// <summary>
        /// Each read builds a new start event with the dependencies and level copied in.
        /// </summary>
        public override AsyncProccess StartEvent
        {
            get
            {
                return new TrashStartEvent
                {
                    ItemInfoProvider = ItemInfoProvider,
                    Level = _level,
                    ResourceProxyProvider = ResourceProxyProvider,
                    LevelsProxy = LevelsProxy,
                    ResourceSignals = ResourceSignals,
                    SignalMng = SignalMng,
                    AppSignals = AppSignals
                };
            }
        }

        class TrashStartEvent : AsyncProccess
        {
            public ResourceProxyProvider ResourceProxyProvider;
            public LevelsProxy LevelsProxy;
            public IItemInfoProvider ItemInfoProvider;
            public ResourceSignals ResourceSignals;
            public SignalMng SignalMng;
            public AppSignals AppSignals;

            public int Level;

            /// <summary>
            /// Always listens for processed items; it listens for level-ups only while the player
            /// is below Level.
            /// </summary>
            public override IEnumerator Execute()
            {
                ResourceSignals.PROCESS_ITEM.add(onSignal);
                
                if (LevelsProxy.Level < Level)
                {
                    SignalMng.LEVEL_UP.add(onLevelUp);
                }

                yield break;
            }

            private void onLevelUp(int level)
            {
                // With Level 7, a level-up to 6 is ignored, while a level-up to 7 unsubscribes and
                // re-checks resources.
                if (level >= Level)
                {
                    SignalMng.LEVEL_UP.remove(onLevelUp);
                    Validate();
                }
            }

            /// <summary>
            /// Both conditions must hold at the moment it is called; otherwise nothing happens and
            /// the listeners stay in place.
            /// </summary>
            private void Validate()
            {
                if (LevelsProxy.Level >= Level && ResourceProxyProvider.GetCountByGroup(1006) > 0)
                {
                    // Completion is put off to the next update through addOnce rather than
                    // happening inside the signal handler.
                    AppSignals.Update.addOnce(onUpdate);
                }
            }

            private void onUpdate()
            {
                Complete("complete");
            }

            private void onSignal(ItemPoint item)
            {
                if (item == null)
                    return;

                ItemInfo info = ItemInfoProvider.getInfo(item);

                // Only items whose info includes group 1006 trigger a re-check; a null item or
                // missing info is ignored.
                if (info != null && info.HasGroupId(1006))
                {
                    Validate();
                }
            }

            /// <summary>
            /// Removes all three listeners in case the event is destroyed before completing.
            /// </summary>
            protected override void destroy()
            {
                ResourceSignals?.PROCESS_ITEM.remove(onSignal);
                SignalMng?.LEVEL_UP.remove(onLevelUp);
                AppSignals.Update.remove(onUpdate);

                base.destroy();
            }
        }

        #endregion
    }
}
