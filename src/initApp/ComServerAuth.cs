/*
 * Authenticates the player with the server over the main socket and sets the game id and server
 * time from the reply. execute sets up the network commands and gets the main socket, then
 * continues at once if it is connected or after its connect signal. _Connected picks the request
 * by platform type: social platforms send their social info and the app version, and the mobile
 * platform sends the game key, advertising id and session id. On completion the debug flag is
 * evaluated again and the service manager starts. reset detaches all pending handlers.
 */
using Glib.commands;
using Brirerix.app;
using Brirerix.model.account;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.net.requests.auth_requests;
using Brirerix.net.sock;
using Brirerix.service;
using Brirerix.social;
using Brirerix.social.userInfo;
using Brirerix.userData;
using org.osflash.signals;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class ComServerAuth : ProgressCommand
    {
        // DI
        [Inject]
        public INetBridge_Auth srv;
        [Inject]
        public NetControl NetControl;
        [Inject]
        public INetCmds NetCmds;
        [Inject]
        public SocialManager social;
        [Inject]
        public UserProxy UserProxy;
        [Inject]
        public ComSetPlayerPref ComSetPlayerPref;
        [Inject]
        public IServerTime servertime;
        [Inject]
        public ServiceManager service;

        private SocketThread _thread;

        private Promise<AuthResponseDO> _mobRequest;
        private Promise<int, int, int> _socRequest;

        public ComServerAuth()
        {}

        public override void execute()
        {
            base.execute();

            NetCmds.Init();
            _thread = NetControl.GetSocket("main");

            // A socket that is already connected skips the connect signal and calls _Connected
            // directly, with no thread key.
            if (_thread.Connected)
            {
                _Connected(null);
            }
            else
            {
                _thread.CONNECT.addOnce(_Connected);
                _thread.Connect();
            }
        }

        private void _Connected(string threadKey = null)
        {
            // Social info and additional info are looked up by the current uid and passed as null
            // when absent.
            ISocialInfo_Adv sif = social.hasInfo(UserProxy.Pid.Uid) ? social.getInfo(UserProxy.Pid.Uid) : null;

            SocialInfo_Additional ad = social.Additional.hasInfo(UserProxy.Pid.Uid)
                ? social.Additional.getInfo(UserProxy.Pid.Uid) as SocialInfo_Additional
                : null;
            
            switch (UserProxy.Pid.PlatformType)
            {
                case ServiceTypes.VK:
                case ServiceTypes.OK:
                case ServiceTypes.FB:
                case ServiceTypes.MM:
                case ServiceTypes.GoogleAccaunt:
                    _socRequest = srv.AuthSocial(UserProxy.Pid, sif, ad, Settings.GetAppVersionInt(), string.Empty);
                    _socRequest.addOnce(_authCompleteSocial);
                    break;

                case ServiceTypes.MOBILE:
                    _mobRequest = srv.AuthGameKey(UserProxy.Pid, UserProxy.AdvId, Settings.SessionId);
                    _mobRequest.addOnce(_authCompleteMobile);
                    break;
            }
        }

        private void _authCompleteMobile(AuthResponseDO authResponseDo)
        {
            // The service flag from the reply overwrites the debug flag before the state is
            // checked.
            Settings.IsDebugUid = authResponseDo.IsService;
            switch (authResponseDo.State)
            {
                // State 1 means the existing key was accepted, and the game id and server time are
                // taken from the reply.
                case 1:
                    UserProxy.Gid = authResponseDo.Gid;

                    servertime.Init(authResponseDo.Servertime, authResponseDo.Timeout);

                    _execute_complete();
                    Debug.Log("<color=green>ComServerAuth : _authCompleteMobile - Authorization key success</color>");

                    break;

                // State 2 means the server issued a new key. The new key replaces the uid and is
                // saved in player prefs under GameKeyId.
                case 2:
                    UserProxy.IsNewKey = true;

                    UserProxy.Gid = authResponseDo.Gid;
                    UserProxy.Pid.Uid = authResponseDo.Key;

                    servertime.Init(authResponseDo.Servertime, authResponseDo.Timeout);

                    ComSetPlayerPref.Init("GameKeyId", authResponseDo.Key).execute();

                    _execute_complete();
                    Debug.Log("<color=green>ComServerAuth : _authCompleteMobile - New key received</color>");
                    break;

                // State 0 overwrites the stored GameKeyId with a fixed value, fails the command
                // and reloads the app.
                case 0:

                    ComSetPlayerPref.Init("GameKeyId", "EmptyId").execute();

                    _execute_fail();
                    AppData.App.Reload();

                    break;
            }
        }

        private void _authCompleteSocial(int time, int gid, int timeout)
        {
            UserProxy.Gid = gid;

            servertime.Init(time, timeout);

            _execute_complete();
        }

        /// <summary>
        /// A debug flag already set by the server stays on; otherwise it becomes true only when the
        /// branch key is "develop". The service manager starts after the base completion handling.
        /// </summary>
        protected override void _command_complete(string key)
        {
            base._command_complete(key);

            if (!Settings.IsDebugUid)
                Settings.IsDebugUid = Settings.branch_key == "develop";

            service.init();
        }

        /// <summary>
        /// All three subscriptions are dropped, so a connect or reply that arrives after reset does
        /// not drive this command.
        /// </summary>
        public override void reset()
        {
            if (_thread != null)
            {
                _thread.CONNECT.remove(_Connected);
                _thread = null;
            }

            if (_socRequest != null)
            {
                _socRequest.remove(_authCompleteSocial);
                _socRequest = null;
            }

            if (_mobRequest != null)
            {
                _mobRequest.remove(_authCompleteMobile);
                _mobRequest = null;
            }

            base.reset();
        }
    }
}
