/*
 * Modifies a placed object through the server, then removes it from the location or swaps it for
 * another object. execute locks the model under the "mod" key and picks the catalyst or the plain
 * modify request. When the modificator info gives no target, it waits for the request's completion
 * callback. When the info is uni and names a target object, it passes the synchronizer's handler
 * to the request and applies the replacement locally at once. Both paths end in _onModifyComplete,
 * which releases the lock and applies the result through ILocationCmds.
 */
using System;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.controller.serverSynchronizer;
using Brirerix.locations.cmds;
using Brirerix.model.deploy;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.locations.cmds
{
    public class CmdModifyObject : ICommand
    {
        [Inject]
        public INetBridge_GameObjectUtils NetBridge;

        [Inject]
        public ILocationCmds LocationCmds;

        [Inject]
        public ServerSynchronizer ServerSynchronizer;

        private ILocation _location;
        private Brirerix.objects.BrirerixObjectModel _objectModel;
        private bool _isCatalyst;

        public CmdModifyObject()
        {
        }

        /// <summary>
        /// Init must run before execute; it returns this so the command can be created and run in
        /// one chain.
        /// </summary>
        public ICommand Init(Brirerix.objects.BrirerixObjectModel objectModel, bool isCatalyst)
        {
            this._objectModel = objectModel;
            this._isCatalyst = isCatalyst;
            
            return this;
        }

        public void execute()
        {
            _objectModel.Lock("mod");
            // -1 means the result is left to the server. Null ModificatorInfo or IsUni false gives
            // -1. IsUni true with modificationObjectId 42 gives 42, and the object is replaced by
            // 42 without waiting.
            int modificationObjectId = _objectModel.Info.ModificatorInfo != null && _objectModel.Info.ModificatorInfo.IsUni
                ? _objectModel.Info.ModificatorInfo.modificationObjectId
                : -1;
            
            if (_isCatalyst)
            {
                if (modificationObjectId == -1)
                {
                    NetBridge.ModifyCatalyst(_objectModel.Uid).addOnce(_onModifyComplete);

                } else
                {
                    NetBridge.ModifyCatalyst(_objectModel.Uid).addOnce(ServerSynchronizer.AutoModifyObject(_objectModel.Uid, modificationObjectId));
                    _onModifyComplete(_objectModel.Uid, modificationObjectId);
                }
            } else
            {
                if (modificationObjectId == -1)
                {
                    NetBridge.Modify(_objectModel.Uid).addOnce(_onModifyComplete);
                } else
                {
                    NetBridge.Modify(_objectModel.Uid).addOnce(ServerSynchronizer.ModifyObject(true, _objectModel.Uid, modificationObjectId));
                    _onModifyComplete(true, _objectModel.Uid, modificationObjectId);
                }
            }
        }

        /// <summary>
        /// Two-argument form used as the request's completion callback; it treats every response as
        /// accepted.
        /// </summary>
        void _onModifyComplete(int uid, int id)
        {
            _onModifyComplete(true, uid, id);
        }

        private void _onModifyComplete(bool isAccept, int uid, int id)
        {
            // The lock is released before any check, so a rejected result or a uid mismatch still
            // leaves the model unlocked.
            _objectModel.Unlock("mod");

            if (!isAccept)
                return;

            if (_objectModel.Uid != uid)
                throw new ArgumentException(String.Format("BrirerixObjectModel uid!=server uid! gameObject.uid={0} server.uid={1}", _objectModel.Uid, uid));

            // An id of -1 removes the object; any other id replaces it with the object of that id.
            if (id == -1)
            {
                this.LocationCmds.RemoveObject(_objectModel);
            }
            else
                this.LocationCmds.ReplaceObject(_objectModel, id);
        }
    }
}
