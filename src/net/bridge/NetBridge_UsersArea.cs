/*
 * Users-area bridge with three request/reply calls. Each builds an SR_26xx request, sends it
 * through the base _request and returns its COMPLETE promise. Init resolves with a
 * UsersArea_StateInfo, while Activate and SendFriends resolve with a bool.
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

using Brirerix.modules.users_area.data;
namespace Brirerix.net.bridge
{
    public class NetBridge_UsersArea : NetBridge_Base, INetBridge_UsersArea
    {
        public NetBridge_UsersArea() : base() { }

        public Promise<UsersArea_StateInfo> Init()
        {
            return _request<SR_2600_UsersAreaInit>(new SR_2600_UsersAreaInit()).COMPLETE;
        }
        public Promise<bool> Activate()
        {
            return _request<SR_2601_UsersAreaActivate>(new SR_2601_UsersAreaActivate()).COMPLETE;
        }
        /// <summary>
        /// The friend list is passed as given and sent in one request, with no splitting.
        /// </summary>
        public Promise<bool> SendFriends(List<Pid> friends)
        {
            return _request<SR_2602_UsersAreaSendFriends>(new SR_2602_UsersAreaSendFriends(friends)).COMPLETE;
        }
       
    }
}
