/*
 * Guides the player through buying a shop object until the current location holds the needed
 * count, counted by object id or by group. In default mode, each round opens the shop on the good
 * and waits for that good's slot to close. It then picks out the move-buy button until an object
 * with the id is added or the game mode signals Main. With a non-zero preferred position, each
 * purchase is placed there and the position then moves by the object's width or height. Deploy
 * focus and position finding stay off while buying; destroy turns them back on and leaves any
 * non-default mode.
 */
using System.Collections;
using Brirerix.gameModes;
using Brirerix.gameModes.cmds;
using Brirerix.gui;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.model.deploy;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.shop.com;
using Brirerix.objects;
using Brirerix.script.v2;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.script.scenario.common
{
    public class BuyShopGoods : AsyncProccess
    {
        [Inject] public ProccessBuilder b;
        [Inject] public ShopCommands ShopCommands;
        [Inject] public IGameModeManager GameModeManager;

        [Inject] public ShopProxy ShopProxy;
        [Inject] public ShopProxyProvider ShopProxyProvider;

        [Inject] public ILocationModule LocationModule;
        [Inject] public DeployProxy DeployProxy;
        [Inject] public GameModeSignals GameModeSignals;

        private int _buyObjectId;
        private int _testGroupId;
        private int _needCount;
        private IntPoint _preferedPosition;
        private bool _isNextVertical;
        private BrirerixObjectModel _gameObject;

        /// <summary>
        /// A negative testGroupId (the default is -1) counts objects by buyObjectId; zero or more
        /// counts the objects in that group instead. isNextVertical picks the axis that
        /// shiftPosition moves along.
        /// </summary>
        public BuyShopGoods(int buyObjectId, int needCount, IntPoint preferedPosition, bool isNextVertical = true, int testGroupId = -1)
        {
            _buyObjectId = buyObjectId;
            _needCount = needCount;
            _preferedPosition = preferedPosition;
            _isNextVertical = isNextVertical;
            _testGroupId = testGroupId;
        }

        /// <summary>
        /// Uses IntPoint.Zero, which turns off both the preferred placement and the shifting
        /// between purchases.
        /// </summary>
        public BuyShopGoods(int buyObjectId, int count = 1) : this(buyObjectId, count, IntPoint.Zero)
        {}
        
        public override IEnumerator Execute()
        {
            var currentCount = getCurrentCount();
            // Completes at once, without opening the shop, when the count is already met, the good
            // is not found, or it cannot be bought.
            if (currentCount < _needCount)
            {
                var target = ItemUtils.Struct(_buyObjectId);
                var good = ShopProxy.GetGoodByTarget(target);
                if (good != null && ShopProxyProvider.CanBuy(good.id))
                {
                    DeployProxy.UseFocusInStart = false;
                    DeployProxy.UsePositionFinder = false;
                    while (currentCount < _needCount)
                    {
                        // Rechecked every round because a previous purchase may have used up what
                        // was needed. Breaking here completes the process with the count still
                        // short.
                        if (!ShopProxyProvider.CanBuy(good.id))
                        {
                            break;
                        }
                        if (GameModeManager.IsDefault)
                        {
                            ShopCommands.SetWindowState(good);
                            yield return b.Build(UIPickoutFacade.WaitShopOpened());
                            ShopCommands.ScrollToGood(good);
                            yield return b.Build(UIPickoutFacade.WaitUiClosed(UILinks.SHOP_GOOD + target.uniqId, "ShopWindow", "PickoutClickRightTop"));
                        }
                        if (!_preferedPosition.IsZero)
                        {
                            CmdShopBuyGoodStruct.SetStructPrefferedPosition(GameModeManager, _preferedPosition);
                        }
                        yield return b.Build(new PUIPickout(UILinks.MOVE_BUY_BTN,
                                                            process(),
                                                            "PickoutClick"));
                        // Shifts only while the game has not returned to default mode after the
                        // pickout. Example: preferred (10, 4), vertical, object height 2, so the
                        // next purchase aims at (10, 6).
                        if (!_preferedPosition.IsZero && !GameModeManager.IsDefault)
                        {
                            shiftPosition();
                        }
                        // Recounted from the location rather than incremented, so a round that
                        // added nothing repeats.
                        currentCount = getCurrentCount();
                    }
                }
            }
            Complete("complete");
        }

        private ParallelProccess process()
        {
            var pp = new ParallelProccess();
            pp.Proccesses.Add("GoodBought", new PObjAdded
            {
                ObjId = _buyObjectId
            });
            pp.Proccesses.Add("GameModeChanged", new PSgnListener<GameModeId>
            {
                Sgn = GameModeSignals.GameModeChange,
                checkFunc = m =>
                {
                    return m == GameModeId.Main;
                }
            });
            return pp;
        }

        private void shiftPosition()
        {
            // The first object with the id found in the location is cached and supplies the size
            // for every later shift.
            _gameObject = _gameObject ?? LocationModule.Current.GetObjectById(_buyObjectId);
            if (_isNextVertical)
            {
                _preferedPosition.Y += _gameObject.Height;
            }
            else
            {
                _preferedPosition.X += _gameObject.Width;
            }
        }

        private int getCurrentCount()
        {
            if (_testGroupId < 0)
            {
                return LocationModule.Current.GetObjectCountById(_buyObjectId);
            }
            // A group lookup that returns null counts as zero.
            return LocationModule.Current.GetObjectsByGroup(_testGroupId)?.Count ?? 0;
        }

        protected override void destroy()
        {
            if (DeployProxy != null)
            {
                DeployProxy.UseFocusInStart = true;
                DeployProxy.UsePositionFinder = true;
                DeployProxy.DrawPreferedPositionRect = false;
            }
            if (GameModeManager != null && !GameModeManager.IsDefault)
            {
                GameModeManager.ToDefault();
            }
            base.destroy();
        }
    }
}
