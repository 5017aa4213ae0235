/*
 * Signs in through the shared Google auth instance and reports either the Google id and token or a
 * failure message. If auth is not initialised or not available, it fails at once with code -1.
 * Otherwise it subscribes once to success and failure and starts a sign-in unless one is already
 * running. NoSilent starts an interactive attempt, while OnlySilent and SilentAndNoSilent start a
 * silent one. For SilentAndNoSilent the first failure goes to SignInFailed, which retries
 * interactively and lets a second failure end the command. Reset removes the subscriptions and
 * callbacks, so each command reports at most once.
 */
using System;
using Brirerix.app;
using Brirerix.model.google;
using SA.Android.GMS.Common;
using Mivotix.Di;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Brirerix.controller.google
{
    public class CmdSignInGoogle : CmdGoogleBase
    {
        [Inject] public IGoogleCmds GoogleCmds;
        private GoogleAuthTypes AuthType;
        private Action<string, string> OnComplete;
        private Action<string> OnFailed;

        public CmdSignInGoogle Init(GoogleAuthTypes authType, Action<string, string> onComplete = null,
            Action<string> onFailed = null)
        {
            AuthType = authType;
            OnComplete = onComplete;
            OnFailed = onFailed;
            return this;
        }

        public override void Execute()
        {
            if (Settings.USE_LOG) Debug.Log(string.Format("CmdSignInGoogle::execute AuthType={0}", AuthType));

            if (!IsInited)
            {
                Fail(-1, "!GoogleAuthInstance.IsInited");
                return;
            }

            if (!IsAvaible)
            {
                Fail(-1, "!GoogleAuthInstance.IsAvaible");
                return;
            }

            // Subscribed before sign-in starts so that an immediate result is still caught.
            Signals.SignInSucces.addOnce(OnSignSucces);
            if (AuthType == GoogleAuthTypes.SilentAndNoSilent)
            {
                Signals.SignInFailed.addOnce(SignInFailed);
            }
            else
            {
                Signals.SignInFailed.addOnce(Fail);
            }

            // If a sign-in is already running, this command waits on that sign-in's signals
            // instead of starting another.
            if (!Instance.InSignIn())
            {
                switch (AuthType)
                {
                    case GoogleAuthTypes.NoSilent:
                        Instance.SignIn(false);
                        break;
                    case GoogleAuthTypes.SilentAndNoSilent:
                        Instance.SignIn(true);
                        break;
                    case GoogleAuthTypes.OnlySilent:
                        Instance.SignIn(true);
                        break;
                }
            }
        }

        /// <summary>
        /// Signs out for the ApiNotConnected and InvalidAccount codes. Any other code leaves the
        /// session as it is.
        /// </summary>
        private void failValidate(int errorCode)
        {
            switch ((AN_CommonStatusCodes)errorCode)
            {
                case AN_CommonStatusCodes.ApiNotConnected:
                case AN_CommonStatusCodes.InvalidAccount:
                    if (Settings.USE_LOG) Debug.Log(string.Format("CmdSignInGoogle::failValidate need signOut!"));
                    GoogleCmds.SignOut();
                    break;
            }
        }

        private void SignInFailed(int errorCode, string failMessage)
        {
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdSignInGoogle::SignInFailed AuthType={0} failMessage={1} errorCode={2}",
                    AuthType, failMessage, errorCode));
            failValidate(errorCode);

            // Only the failure of the interactive retry goes to Fail. The success subscription
            // made in Execute is still in place.
            Signals.SignInFailed.addOnce(Fail);
            // Interactive retry, skipped if a sign-in is already under way.
            if (!Instance.InSignIn())
                Instance.SignIn(false);
        }

        private void OnSignSucces()
        {
            Complete();
        }

        private void Complete()
        {
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdSignInGoogle::Complete AuthType={0} googleId={1}",
                    AuthType, Proxy.GoogleId));

            // Reset only clears subscriptions and callbacks, so the proxy's id and token can still
            // be read after it.
            Action<string, string> action = OnComplete;
            Reset();
            if (action == null)
                return;
            action(Proxy.GoogleId, Proxy.Token);
        }

        private void Fail(int errorCode, string failMessage)
        {
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdSignInGoogle::Fail AuthType={0} failMessage={1} errorCode={2}",
                    AuthType, failMessage, errorCode));

            failValidate(errorCode);
            Action<string> action = OnFailed;
            Reset();
            if (action == null)
                return;
            action(failMessage);
        }

        /// <summary>
        /// Removes all three handlers, whichever were added. Signals is null while the instance is
        /// not initialised.
        /// </summary>
        private void Reset()
        {
            if (Signals != null)
            {
                Signals.SignInSucces.remove(OnSignSucces);
                Signals.SignInFailed.remove(SignInFailed);
                Signals.SignInFailed.remove(Fail);
            }

            OnFailed = null;
            OnComplete = null;
        }
    }
}
