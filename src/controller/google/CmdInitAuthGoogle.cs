/*
 * Startup sign-in. It holds a UI lock and reads the stored Google link state, and it signs in only
 * when the state is Accepted or Undefined. Any other state completes at once. An Undefined link is
 * declined first, and then the sign-in tries silently followed by interactively. On failure the
 * link is declined. On success the account is relinked unless the stored link already has this
 * Google id. Complete releases the lock and dispatches OnComplete, and when relinking it is handed
 * to LinkAccount as the callback.
 */
using Glib.utils.commands;
using Brirerix.app;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.initApp;
using Brirerix.logSystem;
using Brirerix.model.account;
using Brirerix.model.google;
using Brirerix.net.bridge;
using Brirerix.userData;
using org.osflash.signals;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.google
{
    public class CmdInitAuthGoogle : ICommand
    {
        [Inject] public UserProxy UserProxy;
        [Inject] public IGoogleCmds GoogleCmds;
        [Inject] public Brirerix.controller.user.IUserCmds UserCmds;
        [Inject] public Brirerix.controller.app.ILockCmds LockCmds;
        private int _lockId;
        /// <summary>
        /// Callbacks added through GoogleCmds.AuthInited run when Complete dispatches this promise.
        /// </summary>
        public Promise OnComplete = new Promise();
        
        public void execute()
        {
            // The lock id is kept so that Complete releases the same lock.
            _lockId = LockCmds.Lock();
            PlatformLink.States clientLinkState = UserProxy.GetLinkState(LinkNames.Google);
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdInitAuthGoogle::execute state={0}", clientLinkState));

            switch (clientLinkState)
            {
                case PlatformLink.States.Accepted:
                    GoogleCmds.SignIn(GoogleAuthTypes.SilentAndNoSilent, OnSignInComplete, OnSignInFailed);
                    break;
                case PlatformLink.States.Undefined:
                    // The link is declined before the sign-in attempt, so it stays declined if the
                    // sign-in does not succeed.
                    UserCmds.DeclineLink(LinkNames.Google);
                    GoogleCmds.SignIn(GoogleAuthTypes.SilentAndNoSilent, OnSignInComplete, OnSignInFailed);
                    break;
                default:
                    Complete();
                    break;
            }
        }

        private void OnSignInFailed(string failMessage)
        {
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdInitAuthGoogle::OnSignInFailed failMessage={0}", failMessage));

            UserCmds.DeclineLink(LinkNames.Google);
            Complete();
        }

        private void OnSignInComplete(string googleId, string tocken)
        {
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdInitAuthGoogle::OnSignInComplete googleId={0}", googleId));

            PlatformLink link = UserProxy.GetLink(LinkNames.Google);
            if (link == null || link.Uid != googleId)
            {
                // false is passed as the normal-mode flag, and Complete runs only when the link
                // command calls back.
                GoogleCmds.LinkAccount(googleId, tocken, Complete, false);
            }
            else
            {
                Complete();
            }
        }

        private void Complete()
        {
            LockCmds.Unlock(_lockId, true);
            OnComplete.dispatch();
        }
    }
}
