/*
 * Shop bridge with two purchase calls, both sent through the base _request and returning the
 * request's COMPLETE promise. BuyGameObjects sends an object id with placement positions and
 * resolves with a list of uint values. BuyItems sends only a good id and resolves with a list of
 * items.
 */
using System.Collections.Generic;

using Brirerix.model.proxy.recipes;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.net.sock.requests.data_request;

using Brirerix.model.proxy.timers;

using Glib.socket;
using Brirerix.model.account;
using Mivotix.Di;
using Brirerix.net.sock.requests;



using Brirerix.userData;
using UnityEngine;
using Brirerix.model.proxy;

using Mivotix.Di;
using Brirerix.locations;
using Brirerix.net.sock;
using Brirerix.model.deploy;

namespace Brirerix.net.bridge
{
    public class NetBridge_Shop : NetBridge_Base, INetBridge_Shop
    {
        public NetBridge_Shop() : base() { }

        public Promise<List<uint>> BuyGameObjects(int objectId, List<DeployPosition> positions)
        {
            return _request<SR_900_BuyStrGood>(new SR_900_BuyStrGood(objectId, positions)).COMPLETE;
        }
        public Promise<List<ItemPoint>> BuyItems(int goodId)
        {
            return _request<SR_901_BuyGood>(new SR_901_BuyGood(goodId)).COMPLETE;
        }
        
    }
}
