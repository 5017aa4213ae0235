/*
 * Offline implementation of INetBridge_Events that uses no socket. Init(SocketController) does
 * nothing. Init(fct) dispatches an empty EventsMngStateInfo and returns it. Every other method
 * returns a new promise that this class never dispatches.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.account;
using Brirerix.model.proxy.timers;
using Brirerix.modules.events;
using Brirerix.modules.events.data;
using Brirerix.net.bridge.mock;
using Brirerix.net.sock;
using Brirerix.net.sock.requests;
using Brirerix.net.sock.requests.data_request;
using Brirerix.userData;
using UnityEngine;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.model.proxy.recipes;
namespace Brirerix.net.bridge.mock
{
    public class MockBridge_Events : INetBridge_Events
    {
        /// <summary>
        /// A single promise shared by all calls: each Init(fct) dispatches into this same instance
        /// again and returns it.
        /// </summary>
        Promise<EventsMngStateInfo> _init = new Promise<EventsMngStateInfo>();
        public MockBridge_Events() : base() { }
       public void Init(SocketController socket)
       {

       }
        public Promise<EventsMngStateInfo> Init(EventStateInfo_Fct fct)
        {
            // Dispatches before returning and ignores the fct argument entirely.
            _init.dispatch(new EventsMngStateInfo());
            return _init;
        }
        public Promise<bool> Activate()
        {
            // A new, undispatched promise. The same holds for each remaining method, whose
            // arguments are ignored.
            return new Promise<bool>();
        }
        public Promise<bool> Start(int eventId)
        {
            return new Promise<bool>();
        }        
        public Promise<int> End(int eventId)
        {
            return new Promise<int>();
        }
        public Promise<bool> Remove(int eventId)
        {
            return new Promise<bool>();
        }   
        public Promise<bool, int> InviteSend(int eventId,Pid user, int inviteId)
        {
            return new Promise<bool, int>();
        }
        public Promise<bool, List<ItemPoint>> InviteLevelUp(int eventId)
        {
            return new Promise<bool, List<ItemPoint>>();
        }
          public Promise<bool, List<ItemPoint>> InviteConvertAwards(int eventId)
        {
            return new Promise<bool, List<ItemPoint>>();
        }        
        public Promise<bool> InviteReceiveInvite(int eventId, int inviteUid)
        {
            return new Promise<bool>();
        }
      
        
    }
}
