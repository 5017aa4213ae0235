/*
 * Signs out of the shared Google auth instance and then calls an optional callback. If auth is
 * missing or unavailable, it completes at once. Otherwise it subscribes once to SignOut and starts
 * a sign-out only if none is running, so overlapping commands wait on the same sign-out.
 */
using System;
using Brirerix.app;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Brirerix.controller.google
{
    public class CmdSignOutGoogle : CmdGoogleBase
    {
        private Action _onComplete;

        public CmdSignOutGoogle Init(Action onComplete = null)
        {
            _onComplete = onComplete;
            return this;
        }

        public override void Execute()
        {
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdSignOutGoogle::Execute"));

            if (!IsInited || !IsAvaible)
            {
                Complete();
                return;
            }

            Signals.SignOut.addOnce(OnSignOut);
            if (!Instance.InSignOut())
                Instance.SignOut();
        }

        private void OnSignOut()
        {
            Complete();
        }

        private void Complete()
        {
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdSignOutGoogle::Complete"));
            Action action = _onComplete;
            Reset();
            if (action == null)
                return;
            action();
        }

        /// <summary>
        /// Removes the handler for the case where Complete was reached early, and clears the
        /// callback so it runs once.
        /// </summary>
        private void Reset()
        {
            if (Signals != null)
                Signals.SignOut.remove(OnSignOut);
            _onComplete = null;
        }
    }
}
