/*
 * Bridge for user messages. Init and Handle are request/reply calls that return COMPLETE promises.
 * ReceivedClb exposes the signal of an SR_2401_UserMessageGet callback registered through the base
 * class.
 */
using System.Collections.Generic;

using Brirerix.model.proxy.recipes;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.net.sock.requests.data_request;
using Glib.utils;
using Brirerix.model.proxy.timers;
using Brirerix.modules.userMessages.data;
using Glib.socket;
using Brirerix.model.account;
using Mivotix.Di;
using Brirerix.net.sock.requests;
namespace Brirerix.net.bridge
{
    public class NetBridge_UserMessages : NetBridge_Base, INetBridge_UserMessages
    {
        public NetBridge_UserMessages() : base() { }
        private SR_2401_UserMessageGet _receivedClb;
        /// <summary>
        /// The callback is registered on first access and then cached. Every reader gets the same
        /// signal and registration happens once; nothing is registered if the property is never
        /// read.
        /// </summary>
        public Signal<UMStateInfo> ReceivedClb
        {
            get 
            {
                if (_receivedClb == null)
                {
                    _receivedClb = _registerCallback(new SR_2401_UserMessageGet());
                }
               return _receivedClb.COMPLETE; 
            }
        }  
        public Promise<List<UMStateInfo>> Init()
        {
            return _request<SR_2400_UserMessagesInit>(new SR_2400_UserMessagesInit()).COMPLETE;
        }
        /// <summary>
        /// Sends only the message uid and resolves with a list of items from the reply.
        /// </summary>
        public Promise<List<ItemPoint>> Handle(int messageUid)
        {
            return _request<SR_2402_UserMessagesHandle>(new SR_2402_UserMessagesHandle(messageUid)).COMPLETE;
        }


       
    }
}
