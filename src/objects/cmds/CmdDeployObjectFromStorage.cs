/*
 * Places an object taken from the player's store. execute checks the store for the object id and
 * starts deploy mode with the store button off and the flip button as the info allows. On confirm
 * it allocates a new uid, sends the request with the synchronizer's handler, and applies the
 * result locally at once. The store item is processed and the mediator becomes a regular location
 * object. Placement restarts for the next copy while the store still holds some; otherwise the
 * game returns to main mode.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.controller.serverSynchronizer;
using Brirerix.gameModes;
using Brirerix.gui.controls.mapEditor;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.locations.cmds;
using Brirerix.model.deploy;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.objects.brirerixObject.view;
using Brirerix.ov;
using Brirerix.ov.info;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdDeployObjectFromStorage : CmdDeployObjectBase
    {
        [Inject]
        public ResourceProxy ResourceProxy;

        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public INetBridge_GameObjectUtils NetBridgeGameObjectUtils;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public ILocationCmds LocationCmds;

        [Inject]
        public ServerSynchronizer ServerSynchronizer;
        
        /// <summary>
        /// Shared by all instances; only its id is changed before each store check.
        /// </summary>
        private static ItemPoint _tmpItem = new ItemPoint(1, 0, 0);
        private int _objectId;
        private bool _isWaitingServerResponse;
        private ILocation _location;

        public CmdDeployObjectFromStorage()
        {
        }

        public ICommand Init(int objectId)
        {
            this._objectId = objectId;
            return this;
        }

        public override void execute()
        {
            this.SetObjectId(this._objectId);
            _tmpItem.id = _objectId;
            // When the check fails, nothing starts and the game mode is not changed.
            if (!ResourceProxy.RealStore.check(_tmpItem))
                return;

            // The object is added to this captured location, even if the current location changes
            // later.
            _location = LocationModule.Current;
            
            base.Start();
        }

        protected override void SetupUi(UiMoveObjectWindow.Handler handler)
        {
            handler.StoreEnabled = false;
            handler.FlipEnabled = this.ObjectInfo.FlipEnable;
        }

        public override void OnModeDeactivate()
        {
            base.OnModeDeactivate();
            base.DestroyPlainView();

            // While a request is pending, the object is left for OnServerResponse to finish.
            if (this._isWaitingServerResponse) return;

            base.DestroyObject(true);
        }

        protected override void OnConfirmClick()
        {
            if (_isWaitingServerResponse) return;
            
            if (!this.IsPossibleToDeploy) return;
            
            this.UpdateObjectModelPosition();
            this._isWaitingServerResponse = true;

            DeployPosition _position = new DeployPosition(ObjectModel.X, ObjectModel.Y);
            var positions = new List<DeployPosition>() {_position};

            var uids = new List<uint>();
            // One uid per position, taken from the proxy's NextObjectUid counter, which then
            // advances. With one position, a counter of 57 gives uid 57 and leaves 58.
            for (int i = 0; i < positions.Count; i++)
            {
                uids.Add((uint) BrirerixObjectProxy.NextObjectUid);
                BrirerixObjectProxy.NextObjectUid++;
            }

            NetBridgeGameObjectUtils.ObjFromStore(this.ObjectId, positions)
                .addOnce(ServerSynchronizer.SynchStructFromeStore(this.ObjectId, uids));
            
            this.OnServerResponse(uids);
        }

        private void OnServerResponse(List<uint> uids)
        {
            this._isWaitingServerResponse = false;

            // The uid allocated for the request becomes the model's uid, and the store item for
            // this object is processed through ResourceCmds.
            this.ObjectModel.Uid = (int) uids[0];
            var itemPoint = new ItemPoint(1, this.ObjectId, 1);
            ResourceCmds.Process(itemPoint, true, true);

            // Restores the view's own Z layer after Start raised it to 100. The mediator is then
            // handed to the location, which is why DestroyObject below keeps it.
            Mediator.IsoObject.LayerZ = Mediator.ViewInfo.ZLayer;
            LocationCmds.AddObject(ObjectModel, _location, Mediator as BrirerixObjectMediator);

            this.PlaceComplete();
            this.DestroyObject(false);
            
            // If another copy is left in the store, placement restarts with the same command; if
            // none is left, the game returns to main mode.
            if (ResourceProxy.RealStore.GetCount(itemPoint) > 0)
            {
                Start();
            } else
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
    }
}
