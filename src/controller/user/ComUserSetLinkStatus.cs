/*
 * Applies a new link state for one platform to UserProxy. Only when SetLink returns true does it
 * persist the link through UserCmds.SaveLink and dispatch UserProxyLinkedChanged. A false result
 * leaves PlayerPrefs and listeners untouched.
 */
using Brirerix.model.account;
using Glib.utils.commands;
using Brirerix.net.sock;
using Mivotix.Di;
using UnityEngine;

using Brirerix.userData;
using Brirerix.gui.controls;
using Brirerix.app;


namespace Brirerix.controller.user
{
    public class ComUserSetLinkStatus : ICommand
    {
        [Inject] public UserProxy UserProxy;
        [Inject] public IUserCmds UserCmds;
        [Inject] public AppSignals AppSignals;

        private int _platformType;
        private PlatformLink.States _state;
        private Pid _pid;

        public ComUserSetLinkStatus()
        {
        }

        public ComUserSetLinkStatus Init(int platformType, string uid, PlatformLink.States state)
        {
            _platformType = platformType;
            _state = state;
            // A null or empty uid gives a null Pid, which is how the decline and remove calls from
            // UserCmds pass no id.
            _pid = string.IsNullOrEmpty(uid) ? null : Pid.factoryMethod(platformType, uid);
            return this;
        }

        public void execute()
        {
            bool result = this.UserProxy.SetLink(_platformType, _pid, _state);
            if (result)
            {
                UserCmds.SaveLink(_platformType);
                AppSignals.UserProxyLinkedChanged.dispatch();
            }
        }
    }
}
