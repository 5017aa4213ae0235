/*
 * Buys a structure good from the shop and lets the player place it before the purchase is sent.
 * execute checks that the good exists and can be bought, takes the structure id from the good's
 * first target, works out the one-unit price, remembers the current location and passes Start to
 * ResourceCmds.CheckAndBuy as its callback. On a confirm click the position goes to
 * ICmdShopRequestBuyStruct, whose completion runs OnRequestComplete. That sets the uid, passes the
 * cost to ResourceCmds.Process, adds the object to the remembered location and fires
 * ShopSignals.BUY_STRUCT_COMPLETE. Afterwards it either starts another placement of the same good
 * or returns to the main game mode.
 */
using System;
using System.Collections.Generic;
using Brirerix.modules.resource;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.controller.behaviors;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.gameModes;
using Brirerix.gui.controls.mapEditor;
using Brirerix.locations;
using Brirerix.model.deploy;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.respObj;
using Brirerix.model.proxy.shop;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.objects.cmds;
using Brirerix.objects.brirerixObject.view;
using Brirerix.modules.shop;
using Brirerix.ov;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.modules.shop.com
{
    public class CmdShopBuyGoodStruct : CmdDeployObjectBase
    {
        [Inject]
        public ShopProxyProvider ShopProxyProvider;
        [Inject]
        public ShopProxy ShopProxy;
        [Inject]
        public IResourceCmds ResourceCmds;
        [Inject]
        public ShopSignals ShopSignals;
        [Inject]
        public ResourceProxy ResourceProxy;
        [Inject]
        public Brirerix.locations.cmds.ILocationCmds LocationCmds;
        [Inject]
        public IDropCmds DropCmds;

        private int _goodId;
        private GoodInfo _goodInfo;
        private List<items.ItemPoint> _price;
        /// <summary>
        /// True from the confirm click until OnRequestComplete. It blocks a second request and
        /// keeps OnModeDeactivate from destroying the object while a reply is pending.
        /// </summary>
        private bool _isWaitingServerResponse;
        /// <summary>
        /// The location that was current when execute ran. The bought object is added here even if
        /// the current location differs by the time the reply arrives.
        /// </summary>
        private ILocation _location;

        public CmdShopBuyGoodStruct()
        {
        }

        /// <summary>
        /// Returns this so callers can chain it, as ShopCommands does with Init(goodId).execute().
        /// </summary>
        public ICommand Init(int goodId)
        {
            _goodId = goodId;

            return(this);
        }

        public override void execute()
        {
            _goodInfo = ShopProxy.GetGood(_goodId, false);
            // An unknown good or one that can't be bought ends the command here, before any object
            // id, price or location is set.
            if (_goodInfo == null)
            {
                return;
            }

            if (ShopProxyProvider.AvailableToBuy(_goodId) == false)
            {
                return;
            }

            SetObjectId(_goodInfo.GetFirstTarget(true).id); //structure
            UpdatePrice();

            //store current location
            _location = LocationModule.Current;
            ResourceCmds.CheckAndBuy(_price, NERTypes.SHOP_BUY, Start, null);
        }

        /// <summary>
        /// For a builder good, the placement mediator is built from the modification object's info
        /// and view, at the model's X, Y and flip. Every other good uses the base mediator.
        /// </summary>
        protected override BrirerixObjectMediatorBase CreateMediator()
        {
            if (isBuilding())
            {
                //it uses modificator id in model, so we need to replace it
                var modificationObjectId = ObjectModel.Info.ModificatorInfo.modificationObjectId;
				var modificationObjectInfo = BrirerixObjectProxy.GetObjectInfo(modificationObjectId);
                var objectViewInfo = ObjectViewInfoManager.get(modificationObjectInfo.ViewId);

                var result = BrirerixObjectViewFactory.CreateDeployMediator(
                    modificationObjectInfo,
                    objectViewInfo,
                    AppContext.IsoScene, 
                    ObjectModel.X, 
                    ObjectModel.Y, 
                    ObjectModel.IsFlipped);

                return result;
            }

            return base.CreateMediator();
        }

        /// <summary>
        /// True only when the main module is RESPAWN_OBJECT, its info is a RespObjectInfo of Type
        /// "builder", and the object has ModificatorInfo.
        /// </summary>
        private bool isBuilding()
        {
            if (ObjectInfo.MainModuleInfo.ModuleId == ModuleId.RESPAWN_OBJECT)
            {
                var respawnInfo = ObjectInfo.MainModuleInfo as RespObjectInfo;

				if (respawnInfo != null && respawnInfo.Type == "builder" && ObjectInfo.ModificatorInfo != null)
                {
                    return true;
                }
            }
			
            return false;
        }

        private void UpdatePrice()
        {
            // The price is the current cost of one unit, because each placement deploys a single
            // object.
            _price = ShopProxyProvider.CurrentCost(_goodId, 1);
        }

        protected override void SetupUi(UiMoveObjectWindow.Handler handler)
        {
            // The store action is turned off for shop purchases, which matches the empty
            // OnStoreClick.
            handler.StoreEnabled = false;
            handler.FlipEnabled = ObjectInfo.FlipEnable;
            handler.Price = _price;
        }

        public override void OnModeDeactivate()
        {
            base.OnModeDeactivate();

            DestroyPlainView();

            // While a request is pending, the object is kept so that OnRequestComplete can still
            // add it to the location.
            if (!_isWaitingServerResponse)
            {
                DestroyObject(true);
            }
        }

        protected override void OnConfirmClick()
        {
            if (_isWaitingServerResponse)
            {
                return;
            }

            if (!IsPossibleToDeploy)
            {
                return;
            }

            // The model position must be updated first, because the request is built from
            // ObjectModel.X and ObjectModel.Y.
            UpdateObjectModelPosition();
            _isWaitingServerResponse = true;

            //send request to server
            var cmd = Injector.GetInstance<ICmdShopRequestBuyStruct>();
            cmd.Init(_goodId, new List<DeployPosition>() {new DeployPosition(ObjectModel.X, ObjectModel.Y)}, OnRequestComplete);
            cmd.execute();
        }

        private void OnRequestComplete(uint[] uids)
        {
            _isWaitingServerResponse = false;

            var isSameLocation = LocationModule.Current == _location;

            // Only the first uid is used; the request sends one position, so one uid comes back.
            ObjectModel.Uid = (int)uids[0];

            if (_price != null)
            {
                DropCmds.Minus(_price, ObjectModel.X, ObjectModel.Y);
            }

            Mediator.IsoObject.LayerZ = Mediator.ViewInfo.ZLayer;

            // The cost covers uids.Length units, which is one here, matching the single deployed
            // position.
            ResourceCmds.Process(ShopProxyProvider.CurrentCost(_goodId, uids.Length), true, true);
            LocationCmds.AddObject(ObjectModel, _location, Mediator as BrirerixObjectMediator);
			
            ShopSignals.BUY_STRUCT_COMPLETE.dispatch(_goodInfo.id, ObjectModel);

            PlaceComplete();
			
            // The object is destroyed only if the mediator isn't a BrirerixObjectMediator; otherwise
            // the location now owns it.
            DestroyObject(!(Mediator is BrirerixObjectMediator));
			
            // A repeatable good that can still be bought, and whose next one-unit cost RealStore
            // can cover, gets a fresh price and a new placement. Otherwise the mode switches back
            // to Main.
            if (_goodInfo.repeat && ShopProxyProvider.AvailableToBuy(_goodId) && ResourceProxy.RealStore.check(ShopProxyProvider.CurrentCost(_goodId, 1)))
            {
                UpdatePrice();
                Start();
            }
            else
            {
                Exit();
            }
        }

        private void Exit()
        {
            GameModeManager.Set(GameModeId.Main, null);
        }

        protected override void OnStoreClick()
        {
        }

        /// <summary>
        /// Sets PreferedPosition only when the current game mode is a GameModeMove whose handler is
        /// a CmdShopBuyGoodStruct. In any other case it does nothing.
        /// </summary>
        public static void SetStructPrefferedPosition(IGameModeManager gameModeManager, IntPoint position)
        {
            var gameModeMove = gameModeManager.Current as GameModeMove;
            if (gameModeMove == null)
            {
                return;
            }

            var cmdShopBuyGoodStruct = gameModeMove.Handler as CmdShopBuyGoodStruct;
            if (cmdShopBuyGoodStruct == null)
            {
                return;
            }

            cmdShopBuyGoodStruct.PreferedPosition = position;
        }
    }
}
