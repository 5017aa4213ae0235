/*
 * Tutorial keyed "Trees" with two ordered steps, buying an empty tree from the shop and then
 * seeding it with apples, followed by a closing sequence. It starts only from a set level, and
 * only when an empty tree is placed or can be bought. TreesStartEvent waits for the same
 * conditions through level-up and resource signals. Seeding sets firstAppleSeeded, which
 * SkipCondition reads, so the tutorial is skipped on later service starts.
 */
namespace Brirerix.script {
    using System.Collections;
    using Brirerix.locations;
    using Brirerix.model.proxy;
    using Brirerix.objects.brirerixObject.view;
    using Brirerix.utils;
    using Brirerix.script.scenario.common;
    using Brirerix.items;
    using org.osflash.signals;
    using Brirerix.model.provider;
    using Mivotix.Di;
    using Brirerix.comps;
    using Brirerix.model.proxy.shop;
    using Brirerix.modules.resource;
    using Brirerix.script.v2;

    public class TutorialTrees : TutorialAbstract {
        [Inject]
        public MainBubbleFct MainBubbleFct;

        [Inject]
        public ShopProxy ShopProxy;

        [Inject]
        public ShopProxyProvider ShopProxyProvider;

        [Inject]
        public Brirerix.modules.profileOptions.ProfileOptions ProfileOptions;

        [Inject]
        public ResourceSignals ResourceSignals;

        private readonly int _heroObjId;
        private readonly int _appleObjId;
        private readonly int _emptyTreeObjId;
        private readonly int _buyTreesCount;
        private readonly int _appleElementId;
        private readonly int _orderObjId;
        private readonly int _treesGroupId;
        private readonly int _startLevel;
        private readonly int _juicePressObjBldId;

        /// <summary>
        /// Fixed object, element and group ids, the purchase count of 1 and the start level of 3
        /// used by all steps and conditions.
        /// </summary>
        public TutorialTrees() {
            _buyTreesCount = 1;
            _heroObjId = 817;
            _appleObjId = 6001;
            _emptyTreeObjId = 18;
            _appleElementId = 19;
            _treesGroupId = 9;
            _orderObjId = 5013;
            _startLevel = 3;
            _juicePressObjBldId = 2012;
        }

        /// <summary>
        /// The steps run in order, each wrapped by step(); a step that breaks early simply lets the
        /// next one begin.
        /// </summary>
        protected override IEnumerator execute() {
            yield return step(BuyEmptyTrees());
            yield return step(SeedApples());
        }

        private IEnumerator BuyEmptyTrees() {
            var trees = LocationModule.Current.GetObjectsByGroup(_treesGroupId);
            // The purchase is skipped when the tree group already holds at least one object.
            if (trees != null && trees.Count >= _buyTreesCount) {
                yield break;
            }
            var orderDesk = LocationModule.Current.GetMediatorById(_orderObjId);
            if (orderDesk == null) {
                yield break;
            }

            if (Settings.UseTutorialAutoStop) {
                yield return AutoRestart("TutorialTrees.BuyEmptyTrees.0");
            }

            initHero(_heroObjId, orderDesk, 3, 4);
            // The hero runs to cell (142, 133), the same cell SeedApples later uses to place the
            // hero.
            yield return b.Build(ObjectMoveFacade.RunToCell(defaultHero, new IntPoint(142, 133), true, "running"));
            yield return b.Build(new PFocus(defaultHero.ObjectModel, true, true));

            if (Settings.UseTutorialAutoStop) {
                yield return AutoRestart("TutorialTrees.BuyEmptyTrees.1");
            }

            // Run without yield, so the attention animation plays while the bubble is waiting to
            // close.
            b.BuildAndRun(new PObjAnim(defaultHero, "attention", "idle", 0), true);
            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.BuyTreesStart(defaultHero)));
            if (Settings.UseTutorialAutoStop) {
                yield return AutoRestart("TutorialTrees.BuyEmptyTrees.2");
            }

            // Buys one empty tree at cell (137, 129) in the trees group, then plays the hero's
            // "great" animation.
            yield return b.Build(new BuyShopGoods(_emptyTreeObjId, _buyTreesCount, new IntPoint(137, 129), false, _treesGroupId));
            yield return b.Build(new PObjAnim(defaultHero, "great", "idle", 0));

            if (Settings.UseTutorialAutoStop) {
                yield return AutoRestart("TutorialTrees.BuyEmptyTrees.3");
            }


        }

        private IEnumerator SeedApples() {
            // Without a placed empty tree there is nothing to seed, so the step ends at once.
            var plant = LocationModule.Current.GetMediatorById(_emptyTreeObjId);
            if (plant == null) {
                yield break;
            }

            if (Settings.UseTutorialAutoStop) {
                yield return AutoRestart("TutorialTrees.SeedApples.0");
            }

            initHero(_heroObjId, new IntPoint(142, 133));
            yield return b.Build(new PFocus(plant.ObjectModel, true, true));

            if (Settings.UseTutorialAutoStop) {
                yield return AutoRestart("TutorialTrees.SeedApples.1");
            }

            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.AppleSeedStart(plant)));

            if (Settings.UseTutorialAutoStop) {
                yield return AutoRestart("TutorialTrees.SeedApples.2");
            }

            // The apple-tree mediator check comes after seeding, so the flag is set only if an
            // apple tree now exists.
            yield return b.Build(new SeedPlantWhilePlantExist(_emptyTreeObjId, _appleObjId, _appleElementId));
            var appleTree = LocationModule.Current.GetMediatorById(_appleObjId);

            if (appleTree != null) {
                // This is the flag SkipCondition reads, which ends the tutorial for good once it
                // is set.
                ProfileOptions.firstAppleSeeded.change(true);
            }

            yield return b.Build(new PObjAnim(defaultHero, "great", "idle", 0));

            if (Settings.UseTutorialAutoStop) {
                yield return AutoRestart("TutorialTrees.SeedApples.3");
            }
        }

        /// <summary>
        /// When the juice press can be bought, it only clears destroyHero and skips the farewell.
        /// Otherwise it shows the completion bubble and walks the hero out across the bridge.
        /// </summary>
        protected override IEnumerator beforeComplete() {
            if (defaultHero == null) {
                yield break;
            }
            var good = ShopProxy.GetGoodByTarget(ItemUtils.Struct(_juicePressObjBldId));
            if (good != null && ShopProxyProvider.CanBuy(good.id)) {
                destroyHero = false;
            } else {
                yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.AppleSeedComplete(defaultHero)));
                yield return b.Build(new PObjAnim(defaultHero, "attention", "idle", 0));
                yield return b.Build(ObjectMoveSeqFacade.BridgeCrossOut(defaultHero, false, "running"));
            }
            if (Settings.UseTutorialAutoStop) {
                yield return AutoRestart("TutorialTrees.beforeComplete.0");
            }
        }

        public override string Key {
            get { return "Trees"; }
        }

        public override bool SkipCondition {
            get { return ProfileOptions.firstAppleSeeded.isTrue(); }
        }

        /// <summary>
        /// Level below 3 gives false. At level 3 or higher, a placed empty tree gives true;
        /// otherwise true only if the shop has a buyable good targeting the empty tree.
        /// </summary>
        public override bool StartCondition {
            get {
                if (LevelsProxy.Level < _startLevel) {
                    return false;
                }
                var emptyTree = LocationModule.Current.GetMediatorById(_emptyTreeObjId);
                if (emptyTree != null) {
                    return true;
                }
                var item = ItemPoint.factoryMethod(1, _emptyTreeObjId, 0);
                var good = ShopProxy.GetGoodByTarget(item);
                return good != null && ShopProxyProvider.CanBuy(good.id);
            }
        }

        /// <summary>
        /// Each read builds a new event and copies the injected references and ids into it, because
        /// the nested class has no injection of its own.
        /// </summary>
        public override AsyncProccess StartEvent {
            get {
                return new TreesStartEvent() {
                    LevelsProxy = LevelsProxy,
                    LocationModule = LocationModule,
                    ResourceSignals = ResourceSignals,
                    SignalMng = SignalMng,
                    ShopProxy = ShopProxy,
                    ShopProxyProvider = ShopProxyProvider,
                    StartLevel = _startLevel,
                    EmptyTreeObjId = _emptyTreeObjId,
                };
            }
        }

        private class TreesStartEvent : AsyncProccess {
            public LevelsProxy LevelsProxy;
            public ILocationModule LocationModule;
            public ResourceSignals ResourceSignals;
            public SignalMng SignalMng;
            public ShopProxy ShopProxy;
            public ShopProxyProvider ShopProxyProvider;
            public int StartLevel;
            public int EmptyTreeObjId;
            private GoodInfo _good;

            /// <summary>
            /// Completion does not come from this coroutine; it ends at once and leaves Complete to
            /// the signal handlers.
            /// </summary>
            public override IEnumerator Execute() {
                if (LevelsProxy.Level < StartLevel) {
                    SignalMng.LEVEL_UP.add(onLevelUp);
                } else {
                    // At or above the start level, the level check is passed directly instead of
                    // waiting for a level-up.
                    onLevelUp(StartLevel);
                }
                yield break;
            }

            /// <summary>
            /// For example, with StartLevel 3 a level-up to 2 is ignored, and one to 3 removes the
            /// listener and checks the tree.
            /// </summary>
            private void onLevelUp(int level) {
                if (level < StartLevel) {
                    return;
                }
                SignalMng.LEVEL_UP.remove(onLevelUp);
                var emptyTree = LocationModule.Current.GetMediatorById(EmptyTreeObjId);
                if (emptyTree == null) {
                    _good = ShopProxy.GetGoodByTarget(ItemUtils.Struct(EmptyTreeObjId));
                    // As in StartCondition, a missing shop entry means the tree cannot be bought,
                    // so the event stays pending.
                    if (_good == null) {
                        return;
                    }
                    if (!ShopProxyProvider.CanBuy(_good.id)) {
                        // While the tree cannot be bought, every processed item triggers a fresh
                        // CanBuy check.
                        ResourceSignals.PROCESS_ITEM.add(onProcessItem);
                    } else {
                        Complete("complete");
                    }
                } else {
                    Complete("complete");
                }
            }

            private void onProcessItem(ItemPoint item) {
                if (!ShopProxyProvider.CanBuy(_good.id)) {
                    return;
                }
                ResourceSignals.PROCESS_ITEM.remove(onProcessItem);
                Complete("complete");
            }

            /// <summary>
            /// Both handlers are removed with null checks, so destroying the event before it
            /// completes leaves no subscriptions.
            /// </summary>
            protected override void destroy() {
                if (ResourceSignals != null) {
                    ResourceSignals.PROCESS_ITEM.remove(onProcessItem);
                }
                if (SignalMng != null) {
                    SignalMng.LEVEL_UP.remove(onLevelUp);
                }
                base.destroy();
            }
        }
    }
}
