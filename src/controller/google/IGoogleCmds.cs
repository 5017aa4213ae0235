/*
 * Declares the Google account commands a controller offers: sign-in, sign-out, access revocation,
 * auth callbacks, account linking, toggling and validation.
 */
using Brirerix.model.google;
using System;

namespace Brirerix.controller.google {
    public interface IGoogleCmds {
        /// <summary>
        /// Both callbacks default to null; success reports two strings, failure one.
        /// </summary>
        void SignIn(GoogleAuthTypes authType, Action<String, String> onComplete = null, Action<String> onFailed = null);
        void SignOut(Action onComplete = null);
        void RevokeAccess(Action onComplete = null);
        void AuthInited(Action onComplete);
        void AuthNormal(Action onComplete);
        void LinkAccount(String googleId, String tocken, Action onComplete, Boolean isNormalMode);
        void ToggleGoogleAccount();
        void StartAccountValidator();
    }
}
