/*
 * Revokes Google access through the shared auth instance and then calls an optional callback. If
 * the instance is missing or unavailable, it completes at once. Otherwise it waits once for
 * OnRevokeAccess and starts a revoke only if none is already running. A second command therefore
 * waits on the revoke that is already in progress.
 */
using System;
using Brirerix.app;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Brirerix.controller.google
{
    public class CmdRevokeAccessGoogle : CmdGoogleBase
    {
        private Action _onComplete;

        public CmdRevokeAccessGoogle Init(Action onComplete = null)
        {
            _onComplete = onComplete;
            return this;
        }

        public override void Execute()
        {
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdRevokeAccessGoogle::Execute"));

            if (!IsInited || !IsAvaible)
            {
                Complete();
                return;
            }

            Signals.OnRevokeAccess.addOnce(Complete);
            if (!Instance.InRevokeAccess())
                Instance.RevokeAccess();
        }

        /// <summary>
        /// Removes the handler in case Complete was reached without the signal firing. It also
        /// drops the callback so it runs only once.
        /// </summary>
        private void Reset()
        {
            if (Signals != null)
                Signals.OnRevokeAccess.remove(Complete);
            _onComplete = null;
        }

        private void Complete()
        {
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdRevokeAccessGoogle::Complete"));
            Action action = _onComplete;
            Reset();
            if (action == null)
                return;
            action();
        }
    }
}
