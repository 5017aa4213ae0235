/*
 * Bridge for general client calls that uses three patterns. _send handles notifications that
 * expect no reply, such as InitAppComplete, ChangeOption or ChangeActivity. _request handles calls
 * whose reply resolves the returned COMPLETE promise, such as map, resource, storage, recipe and
 * timer setup. A lazily registered SR_4_StartMinitrigger callback has its signal exposed through
 * TriggerClb.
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
using Brirerix.modules.profileOptions;

namespace Brirerix.net.bridge
{
    public class NetBridge_Utils : NetBridge_Base, INetBridge_Utils
    {
    

        public NetBridge_Utils() : base() { }

        public void InitAppComplete()
        {
            _send(new SR_198_InitAppComplete());
        }
        /// <summary>
        /// Both session values are forwarded as ints unchanged; no reply is awaited.
        /// </summary>
        public void AuthComplete(int api_session_key, int api_session_date)
        {
            _send(new SR_199_AuthComplete(api_session_key, api_session_date));
        }
		public void ChangeOption(Opt_Base opt)
        {
            _send(new SR_1_ChangeOption(opt));
        }
		public void UpgradeStorage(int storageId)
        {
            _send(new SR_2_UpgradeStorage (storageId));
        }
        public void ClientsEvent(string eventKey)
        {
            _send(new SR_6_ClientsEvent(eventKey));
        }

        /// <summary>
        /// Resolves with the map data plus an int from the same reply.
        /// </summary>
        public Promise<Brirerix.locations.MapData, int> MapInit()
        {
            return _request<SR_100_MapInit>(new SR_100_MapInit()).COMPLETE;
        }   
        public Promise<int, List<ItemPoint>, List<ItemPoint>> ResourceInit()
        {
            return _request<SR_101_ResourceInit>(new SR_101_ResourceInit()).COMPLETE;
        }
        public Promise<ByteArray> ProfileOptionsInit()
        {
            return _request<SR_105_ProfileOptionsInit>(new SR_105_ProfileOptionsInit()).COMPLETE;
        }

        public Promise<Dictionary<int, int>> StorageInit()
        {
            return _request<SR_106_StorageInit>(new SR_106_StorageInit()).COMPLETE;
        }


        
        public Promise<List<RecipeModel>> RecipesInit()
        {
            return _request<SR_10_RecipesInit>(new SR_10_RecipesInit()).COMPLETE;
        }
        /// <summary>
        /// Sends the level and resolves with an int from the reply.
        /// </summary>
        public Promise<int> LevelUp(int level)
        {
          return _request<SR_11_Level_Up>(new SR_11_Level_Up(level)).COMPLETE;
        }
        
        public void ChangeActivity(ChangeActivityInfo info)
        {
            _send(new SR_8_ChangeActivity(info));
        }        
        /// <summary>
        /// Unlike Shop's BuyItems, this takes a module id and an explicit item list, and resolves
        /// with a list of items and an int.
        /// </summary>
        public Promise<List<ItemPoint>, int> BuyItems(int moduleId, List<ItemPoint> items)
        {
            return _request<SR_5_BuyItems>(new SR_5_BuyItems(moduleId, items)).COMPLETE;
        }

        public Promise<List<ItemPoint>> SellElements(ItemPoint item)
        {
            return _request<SR_7_SellElements>(new SR_7_SellElements(item)).COMPLETE;
        }

        public Promise<List<TimerModel>, int> TimersInit()
        {
            return _request<SR_9_TimersInit>(new SR_9_TimersInit()).COMPLETE;
        }
         /// <summary>
         /// Sends the current and previous Pid together in one request and resolves with an int.
         /// </summary>
         public Promise<int> ConnectPids(Pid current, Pid prev)
        {
             return _request<SR_12_ConnectPids>(new SR_12_ConnectPids(current, prev)).COMPLETE;
        }

        private SR_4_StartMinitrigger _triggerClb;
        /// <summary>
        /// Registers the callback only on the first read and caches it, so later reads return the
        /// same signal without registering again.
        /// </summary>
        public Signal<ByteArray> TriggerClb
        {
            get 
            {
                if (_triggerClb == null)
                {
                    _triggerClb = _registerCallback(new SR_4_StartMinitrigger());
                }
               return _triggerClb.COMPLETE; 
            }
        }     
        public Promise<int, int, bool> GoogleIdLink(string aGoogleId, string aGoogleToken)
        {
            return _request<SR_4600_GoogleIdLink>(new SR_4600_GoogleIdLink(aGoogleId, aGoogleToken)).COMPLETE;
        }
        /// <summary>
        /// Takes only a bool and carries no id or token, so pairing it with an earlier GoogleIdLink
        /// is left to the caller.
        /// </summary>
        public Promise<int, string> GoogleIdLinkConfirm(bool aConfirm)
        {
            return _request<SR_4601_GoogleIdLinkConfirm>(new SR_4601_GoogleIdLinkConfirm(aConfirm)).COMPLETE;
        }
    }
}
