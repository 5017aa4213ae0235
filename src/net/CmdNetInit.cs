/*
 * Command that sets up networking in two steps: Init stores a tick dispatcher, then execute
 * initializes NetControl and binds each injected bridge to the "main" socket. All other
 * dependencies arrive through field injection, so execute must run only after injection has filled
 * the fields. Init must also be called first; otherwise null is passed to NetControl.Init as the
 * tick dispatcher. The bridges are bound after NetControl.Init because each one asks NetControl
 * for the socket by name, and that socket comes from NetControl's own setup.
 */
using Brirerix.net.bridge;
using Brirerix.net.sock;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine;
using Glib.utils.commands;
using Glib.src.utils;

namespace Brirerix.net
{
    public class CmdNetInit : ICommand
    {
        /// <summary>
        /// Owner of the sockets, used both to initialize networking and to look up the socket
        /// client that each bridge is bound to.
        /// </summary>
        [Inject] public NetControl NetControl;

        [Inject]
        public INetBridge_Auth Auth;
        [Inject]
        public INetBridge_Balancer Balancer;
        [Inject]
        public INetBridge_Box Box;
        [Inject]
        public INetBridge_Chat Chat;
        [Inject]
        public INetBridge_Den Den;
        [Inject]
        public INetBridge_Events Events;
        [Inject]
        public INetBridge_Invites Invites;
        [Inject]
        public INetBridge_Notice Notice;
        [Inject]
        public INetBridge_Labels Labels;
        [Inject]
        public INetBridge_Orders Orders;
        [Inject]
        public INetBridge_Party Party;
        [Inject]
        public INetBridge_PlayerInfo PlayerInfo;
        [Inject]
        public INetBridge_Academy Academy;
        [Inject]
        public INetBridge_Quests Quests;
        [Inject]
        public INetBridge_Mailbox Mailbox;
        [Inject]
        public INetBridge_Markers Markers;
         [Inject]
        public INetBridge_Payment Payment;     
          [Inject]
        public INetBridge_Market Market;     
        [Inject]
        public INetBridge_Rep Rep;
        [Inject]
        public INetBridge_MetaBots MetaBots;

         [Inject]
        public INetBridge_UserMessages UserMessages;
         [Inject]
        public INetBridge_Posting Posting;

         [Inject]
        public INetBridge_Shop Shop;

        [Inject]
        public INetBridge_UsersArea UsersArea;

        [Inject]
        public INetBridge_Scripts Scripts;

        [Inject]
        public INetBridge_Utils Utils;

                        [Inject]
        public INetBridge_Locations Locations;

        [Inject]
        public INetBridge_Purgatory Purgatory;
        [Inject]
        public INetBridge_GameObjectUtils GameObjectUtils;
        [Inject]
        public INetBridge_Craft Craft;
        [Inject]
        public INetBridge_ParalCraft ParalCraft;
        [Inject]
        public INetBridge_GameObjectTrash GameObjectTrash;
        [Inject]
        public INetBridge_GameObjectAnimal GameObjectAnimal;
        [Inject]
        public INetBridge_GameObjectResp GameObjectResp;
        [Inject]
        public INetBridge_GameObjectPlant GameObjectPlant;
    
        [Inject]
        public INetBridge_Clans Clans;
          [Inject]
        public INetBridge_Service Service;
            [Inject]
        public INetBridge_Analytics Analytics;
        [Inject]
        public INetBridge_SerialCraft SerialCraft;
           
        [Inject] public NetSignals Signals;

        /// <summary>
        /// Read only for its Pid, which chooses the platform type passed to NetControl.Init.
        /// </summary>
        [Inject] public UserProxy UserProxy;

        [Inject]
        public Brirerix.net.sock.NetInfo NetInfo;

        /// <summary>
        /// Supplied through Init rather than by injection, so it stays null until Init runs.
        /// </summary>
        ITickDispatcher _tick;
        /// <summary>
        /// Returns this so a caller can chain Init(tick) with execute().
        /// </summary>
        public CmdNetInit Init(ITickDispatcher tick)
        {
            _tick = tick;
            return this;
        }


        public void execute()
        {
            // The platform type comes from the user's Pid when one is set. With no Pid it falls
            // back to Settings.LOCAL_SOCIAL_ID, so initialization still proceeds when UserProxy
            // has no Pid yet.
            NetControl.Init(NetInfo, _tick, Signals, UserProxy.Pid!=null?UserProxy.Pid.PlatformType: Settings.LOCAL_SOCIAL_ID);
            // Every bridge gets the socket client of the same "main" socket. A new bridge needs
            // both an injected field and a call here, or its Init is never called.
            _initBridge(Analytics, "main");
            _initBridge(Auth, "main");
            _initBridge(Balancer, "main");
            _initBridge(Box, "main");
            _initBridge(Den, "main");
            _initBridge(Chat, "main");
            _initBridge(Events, "main");
            _initBridge(Invites, "main");
            _initBridge(Notice, "main");
            _initBridge(Labels, "main");
            _initBridge(Orders, "main");
            _initBridge(Party, "main");
            _initBridge(PlayerInfo, "main");
            _initBridge(Academy, "main");
            _initBridge(Quests, "main");
             _initBridge(Mailbox, "main");
              _initBridge(Markers, "main");
                 _initBridge(Payment, "main");  
                 _initBridge(Market, "main");
                _initBridge(Rep, "main");
                _initBridge(MetaBots, "main");
                _initBridge(UserMessages, "main");
                _initBridge(Posting, "main");
                _initBridge(Shop, "main");
                  _initBridge(UsersArea, "main");
                    _initBridge(Scripts, "main");
                      _initBridge(Utils, "main");
                                         _initBridge(Locations, "main");
                                        _initBridge(Purgatory, "main");
                    _initBridge(GameObjectUtils, "main");
                    _initBridge(Craft, "main");    
                    _initBridge(ParalCraft, "main");    
                    _initBridge(GameObjectTrash, "main");
                    _initBridge(GameObjectAnimal, "main");
                    _initBridge(GameObjectResp, "main");
                    _initBridge(GameObjectPlant, "main");
                    _initBridge(Clans, "main");
                     _initBridge(Service, "main");
                      _initBridge(SerialCraft, "main");
           



        }

        /// <summary>
        /// Fetches the named socket from NetControl and hands its SocketClient to the bridge. This
        /// relies on NetControl.Init having already run and on a socket with that name existing.
        /// </summary>
        private void _initBridge(INetBridge b,string socketType)
        {
            b.Init(NetControl.GetSocket(socketType).SocketClient);
        }
    }
}
