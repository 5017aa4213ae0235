/*
 * Player-initiated Google sign-in. It takes a UI lock, signs out, and then runs an
 * interactive-only sign-in. A failure declines the link. A success accepts the stored link when
 * its id matches, or otherwise hands off to LinkAccount in normal mode with Complete as the
 * callback. Complete releases the lock and fires OnComplete at most once.
 */
using System;
using Glib.utils.commands;
using Brirerix.app;
using Brirerix.model.account;
using Brirerix.model.google;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Brirerix.controller.google
{
    public class CmdNormalAuthGoogle : ICommand
    {
        [Inject] public UserProxy UserProxy;
        [Inject] public IGoogleCmds GoogleCmds;
        [Inject] public Brirerix.controller.user.IUserCmds UserCmds;
        [Inject] public Brirerix.controller.app.ILockCmds LockCmds;
        
        /// <summary>
        /// Set by GoogleCmds.AuthNormal before execute and cleared by the first Complete.
        /// </summary>
        public Action OnComplete;
        private int _lockId;
        
        public void execute()
        {
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdNormalAuthGoogle::execute"));

            _lockId = LockCmds.Lock();
            GoogleCmds.SignOut();
            // SignOut is started without a callback, so SignIn is requested straight after it
            // rather than when it finishes.
            GoogleCmds.SignIn(GoogleAuthTypes.NoSilent, OnSignInComplete, OnSignInFailed);
        }

        private void OnSignInFailed(string failMessage)
        {
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdNormalAuthGoogle::OnSignInFailed failMessage={0}", failMessage));

            UserCmds.DeclineLink(LinkNames.Google);
            Complete();
        }

        private void OnSignInComplete(string googleId, string token)
        {
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdNormalAuthGoogle::OnSignInComplete googleId={0}", googleId));

            PlatformLink link = UserProxy.GetLink(LinkNames.Google);
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdNormalAuthGoogle::onAuth link={0}", link));

            if (link == null || link.Uid != googleId)
            {
                // true passes normal mode to the link command, which includes it in its error log
                // text.
                GoogleCmds.LinkAccount(googleId, token, Complete, true);
            }
            else
            {
                UserCmds.AcceptLink(LinkNames.Google, googleId);
                Complete();
            }
        }

        private void Complete()
        {
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdNormalAuthGoogle::Complete"));
            // The lock is released before the callback and is released even when OnComplete is
            // null.
            LockCmds.Unlock(_lockId, true);
            Action onComplete = OnComplete;
            OnComplete = null;
            if (onComplete == null)
                return;
            onComplete();
        }
    }
}
