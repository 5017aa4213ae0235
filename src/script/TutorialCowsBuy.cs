/*
 * Teaches buying the first cow and feeding it, then sends the hero off across the bridge. BuyCow
 * and FeedCow first check the location, the shop and the store, and skip themselves when their
 * goal is already met or cannot be reached. Otherwise each walks the hero to the cow farm and
 * guides the player through AnimalWindow. The start is driven by StartEventCows, a listener that
 * waits in turn for the start level, for the farm object to exist and for the cow to be
 * affordable, the same three checks StartCondition makes.
 */
using System.Collections;
using Brirerix;
using Brirerix.comps;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.model.proxy.farms;
using Brirerix.model.proxy.shop;
using Brirerix.modules.resource;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script
{
    public class TutorialCowsBuy : TutorialAbstract
    {
        [Inject]
        public MainBubbleFct MainBubbleFct;

        [Inject]
        public AnimalSignals AnimalSignals;

        [Inject]
        public ShopProxy ShopProxy;

        [Inject]
        public ResourceSignals ResourceSignals;

        [Inject]
        public ShopProxyProvider ShopProxyProvider;

        [Inject]
        public ResourceProxy ResourceProxy;

        [Inject]
        public GuiSignals GuiSignals;

        [Inject]
        public BrirerixObjectSignals BrirerixObjectSignals;

        private readonly int _heroObjId;

        private readonly int _cowFarmObjId;

        private readonly int _cowObjId;

        private readonly int _startLevel;

        public TutorialCowsBuy()
        {
            // These are the same hero id, farm id, cow id and start level used by
            // TutorialCowsBuild.
            _heroObjId = 817;
            _cowFarmObjId = 15;
            _cowObjId = 17;
            _startLevel = 6;
        }

        protected override IEnumerator execute()
        {
            yield return step(BuyCow());
            yield return step(FeedCow());
        }

        private IEnumerator BuyCow()
        {
            // An existing cow object, or a cow that is unlisted or cannot be bought, skips the
            // purchase stage.
            var cow = LocationModule.Current.GetObjectById(_cowObjId);
            if (cow != null)
            {
                yield break;
            }

            var good = ShopProxy.GetGoodByTarget(ItemUtils.Struct(_cowObjId));
            if (good == null || !ShopProxyProvider.CanBuy(good.id))
            {
                yield break;
            }

            var farm = LocationModule.Current.GetMediatorById(_cowFarmObjId);
            if (farm == null)
            {
                yield break;
            }

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.BuyCow.0");

            initHero(_heroObjId, farm, 4, 0);

            yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, farm, 4, 0, true, "walk2"));
            yield return b.Build(new PFocus(farm.ObjectModel));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.BuyCow.1");

            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.BuyCowStart(farm)));
            // Waits for the player to open AnimalWindow from the highlighted farm, then for the
            // window to be really open.
            yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(farm, "AnimalWindow", true));
            yield return b.Build(new PUIRootRealOpened("AnimalWindow"));

            // Each round waits for a purchase to start, then runs three listeners in parallel. The
            // loop ends only when pp.Out equals the AnimalBuy key. A cancel or an AnimalWindow
            // conflict goes back to waiting for a new purchase start.
            while (true)
            {
                yield return b.Build(UIPickoutFacade.WaitAnimalBuyStart(AnimalSignals));
                var pp = new ParallelProccess();
                pp.Proccesses.Add("CancelBuy", new PSgnListener() {OnceSgn = AnimalSignals.OnCancelBuy});
                pp.Proccesses.Add("AnimalBuy", b.Build(UIPickoutFacade.WaitAnimalBuy(AnimalSignals, _cowFarmObjId, _cowObjId)));
                // checkFunc keeps only conflicts reported for AnimalWindow and ignores those of
                // other windows.
                pp.Proccesses.Add("WindowConflictOccuped", b.Build(new PSgnListener<UIRootData>() {Sgn = GuiSignals.UIRootConflictOccuped, checkFunc = data => data.UniKey == "AnimalWindow"}));
                yield return b.Build(pp);

                if (pp.Out == "AnimalBuy")
                {
                    break;
                }
            }

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.BuyCow.2");
        }

        private IEnumerator FeedCow()
        {
            // Feeding is taught only for a cow in the EMPTY state whose recipe input is in the
            // real store. Otherwise the stage is skipped without spawning the hero.
            var cow = LocationModule.Current.GetObjectById(_cowObjId) as AnimalObjectModel;
            if (cow == null || cow.AnimalState != AnimalState.EMPTY)
            {
                yield break;
            }

            if (!ResourceProxy.RealStore.Has(cow.AnimalInfo.Recipe.Input))
            {
                yield break;
            }

            var farm = LocationModule.Current.GetMediatorById(_cowFarmObjId);
            if (farm == null)
            {
                yield break;
            }

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.FeedCow.0");

            initHero(_heroObjId, farm, 4, 0);

            yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, farm, 4, 0, true, "running"));
            yield return b.Build(new PFocus(farm.ObjectModel));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.FeedCow.1");

            yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(farm, "AnimalWindow", true));
            yield return b.Build(new PUIRootRealOpened("AnimalWindow"));
            // Waits for this cow to be fed, then highlights the window's close button and waits
            // for AnimalWindow to close before the completion bubble.
            yield return b.Build(UIPickoutFacade.WaitAnimalFeed(AnimalSignals, _cowObjId));
            yield return b.Build(UIPickoutFacade.WaitUiClosed(UILinks.BTN_CLOSE_ANIMAL, "AnimalWindow", "PickoutClickRightTop"));
            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.BuyCowComplete(defaultHero)));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.FeedCow.2");
        }

        /// <summary>
        /// Skipped when no stage created a hero. Otherwise the hero cheers and then crosses out
        /// over the bridge with the running animation.
        /// </summary>
        protected override IEnumerator beforeComplete()
        {
            if (defaultHero == null)
            {
                yield break;
            }

            yield return b.Build(new PObjAnim(defaultHero, "great"));
            yield return b.Build(ObjectMoveSeqFacade.BridgeCrossOut(defaultHero, false, "running"));
        }

        public override string Key
        {
            get { return "CowsBuy"; }
        }

        public override bool SkipCondition
        {
            // Skipped whenever a cow object exists, even one that has never been fed.
            get { return LocationModule.Current.GetObjectById(_cowObjId) != null; }
        }

        public override bool StartCondition
        {
            // Uses the same three checks as StartEventCows. For example, at level 6 with the farm
            // present but the cow not yet affordable, this stays false until
            // ShopProxyProvider.CanBuy agrees.
            get
            {
                if (LevelsProxy.Level < _startLevel)
                {
                    return false;
                }

                var farm = LocationModule.Current.GetObjectById(_cowFarmObjId);
                if (farm == null)
                {
                    return false;
                }

                var good = ShopProxy.GetGoodByTarget(ItemUtils.Struct(_cowObjId));
                return good != null && ShopProxyProvider.CanBuy(good.id);
            }
        }

        public override AsyncProccess StartEvent
        {
            get
            {
                // Each read builds a new listener and copies this tutorial's injected services
                // into its public fields by hand.
                return new StartEventCows
                {
                    LevelsProxy = LevelsProxy,
                    SignalMng = SignalMng,
                    ShopProxy = ShopProxy,
                    ResourceSignals = ResourceSignals,
                    ShopProxyProvider = ShopProxyProvider,
                    BrirerixObjectSignals = BrirerixObjectSignals,
                    LocationModule = LocationModule,
                    StartLevel = _startLevel,
                    FarmObjId = _cowFarmObjId,
                    CowObjId = _cowObjId,
                };
            }
        }

        /// <summary>
        /// Completes once the level reaches StartLevel, the farm object exists and the cow good can
        /// be bought. It checks these in that order and subscribes to the next signal only after
        /// the previous condition is met.
        /// </summary>
        private class StartEventCows : AsyncProccess
        {
            public ILocationModule LocationModule;
            public LevelsProxy LevelsProxy;
            public SignalMng SignalMng;
            public ShopProxy ShopProxy;
            public ResourceSignals ResourceSignals;
            public ShopProxyProvider ShopProxyProvider;
            public BrirerixObjectSignals BrirerixObjectSignals;
            public int StartLevel;
            public int FarmObjId;
            public int CowObjId;

            private GoodInfo _good;

            /// <summary>
            /// Reads the cow good once, then returns at once. Completion comes later from a signal
            /// handler, except that at or above StartLevel the level check runs right away through
            /// a direct onLevelUp call.
            /// </summary>
            public override IEnumerator Execute()
            {
                _good = ShopProxy.GetGoodByTarget(ItemUtils.Struct(CowObjId));

                if (LevelsProxy.Level < StartLevel)
                {
                    SignalMng.LEVEL_UP.add(onLevelUp);
                }
                else
                {
                    onLevelUp(StartLevel);
                }

                yield break;
            }

            /// <summary>
            /// Lower levels are ignored. The LEVEL_UP handler is removed on the first level that
            /// qualifies. On the direct call from Execute it was never added.
            /// </summary>
            private void onLevelUp(int level)
            {
                if (level < StartLevel)
                {
                    return;
                }

                SignalMng.LEVEL_UP.remove(onLevelUp);

                // If the farm is already present, the price check starts at once. Otherwise the
                // listener waits for the farm object to be registered.
                if (LocationModule.Current.GetObjectById(FarmObjId) != null)
                {
                    ProccesListen();
                }
                else
                {
                    BrirerixObjectSignals.OnRegistry.add(onRegistry);
                }
            }

            private void onRegistry(BrirerixObjectModel obj)
            {
                // Only an object whose Info.Id equals FarmObjId counts. The handler unsubscribes
                // after the first match.
                if (obj.Info.Id != FarmObjId)
                {
                    return;
                }

                BrirerixObjectSignals.OnRegistry.remove(onRegistry);

                ProccesListen();
            }

            /// <summary>
            /// Subscribes to PROCESS_ITEM and also checks once right away with a null item, so a
            /// cow that is already affordable completes without waiting for a resource change.
            /// </summary>
            private void ProccesListen()
            {
                ResourceSignals.PROCESS_ITEM.add(onProcessItem);
                onProcessItem(null);
            }

            /// <summary>
            /// The item argument is not read. Each resource change asks CanBuy again for the good
            /// read in Execute, and the first yes unsubscribes and completes with "complete".
            /// </summary>
            private void onProcessItem(ItemPoint item)
            {
                if (!ShopProxyProvider.CanBuy(_good.id))
                {
                    return;
                }

                ResourceSignals.PROCESS_ITEM.remove(onProcessItem);
                Complete("complete");
            }

            /// <summary>
            /// Removes all three handlers whatever stage was reached, using null-conditionals for
            /// fields that were never assigned, so no handler stays subscribed after teardown.
            /// </summary>
            protected override void destroy()
            {
                BrirerixObjectSignals?.OnRegistry.remove(onRegistry);
                ResourceSignals?.PROCESS_ITEM.remove(onProcessItem);
                SignalMng?.LEVEL_UP.remove(onLevelUp);
                base.destroy();
            }
        }
    }
}
