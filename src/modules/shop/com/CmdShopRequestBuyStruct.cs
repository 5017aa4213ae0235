/*
 * Asks the server to buy a structure good at one or more positions. It makes one local object uid
 * per position and passes those uids to the completion callback. A task keyed by good id keeps a
 * second request for the same good from starting while one is registered.
 */
using System.Collections.Generic;
using Brirerix.model.deploy;
using Glib.utils.commands;
using Brirerix.modules.modificator.mainMod;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using System;
using Brirerix.controller.serverSynchronizer;

namespace Brirerix.modules.shop.com
{
    public class CmdShopRequestBuyStruct : ICmdShopRequestBuyStruct
    {
        [Mivotix.Di.Inject]
        public IMainModMng MainModMng;
        [Mivotix.Di.Inject]
        public INetBridge_Shop NetBridge_Shop;
        [Mivotix.Di.Inject]
        public ServerSynchronizer ServerSynchronizer;
        [Mivotix.Di.Inject]
        public BrirerixObjectProxy BrirerixObjectProxy;

        private int _goodId;
        private List<DeployPosition> _deployPositions;
        private Action<uint[]> _onComplete;
        private string _taskKey;


        public CmdShopRequestBuyStruct()
        {
        }

        public ICommand Init(int goodId, List<DeployPosition> deployPositions, Action<uint[]> onComplete)
        {
            _goodId = goodId;
            _deployPositions = deployPositions;
            _onComplete = onComplete;
            // The key depends only on the good id, so two requests for the same good share a task
            // entry.
            _taskKey = "CmdShopBuyGoodStruct." + _goodId;

            return(this);
        }

        public void execute()
        {
            // A request for this good that is already in progress makes this call do nothing, and
            // the callback is not run.
            if (MainModMng.ContainsTask(_taskKey))
            {
                return;
            }

            MainModMng.addTask(true, _taskKey);

            //запрашиваем новый uid для объекта и обновляем его локально
            List<uint> uids = new List<uint>();
            // Each position takes the current NextObjectUid and then increments it. With
            // NextObjectUid at 40 and two positions, the uids are 40 and 41 and the counter ends
            // at 42.
            for (int i = 0; i < _deployPositions.Count; i++)
            {
                uids.Add((uint)BrirerixObjectProxy.NextObjectUid);
                BrirerixObjectProxy.NextObjectUid++;
            }

            // The server reply is handled once by ServerSynchronizer.SynchShopBuyStructs.
            // OnResponse then runs straight away with the locally made uids.
            NetBridge_Shop.BuyGameObjects(_goodId, _deployPositions).addOnce(
                ServerSynchronizer.SynchShopBuyStructs(_goodId, uids));

            OnResponse(uids);
        }

        private void OnResponse(List<uint> uids)
        {
            MainModMng.removeTask(_taskKey);

            // Positions and uids must pair one to one; a mismatch throws before the callback runs.
            if (_deployPositions.Count != uids.Count)
            {
                throw new System.Exception("deploy.objectsCount != uids.length; " + _deployPositions.Count + ", " + uids.Count);
            }

            if (_onComplete != null)
            {
                _onComplete(uids.ToArray());
            }
            // Clearing the callback means a later call to OnResponse can't invoke it again.
            _onComplete = null;
        }
    }
}
