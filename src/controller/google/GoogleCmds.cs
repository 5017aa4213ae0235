/*
 * Creates each Google auth command from the injector, passes its arguments through Init or a
 * field, and executes it. The CmdGoogleBase subclasses are run through Execute and the ICommand
 * ones through execute.
 */
using System;
using Brirerix.Glib.google.auth;
using Brirerix.model.google;
using Mivotix.Di;

namespace Brirerix.controller.google
{
    public class GoogleCmds : IGoogleCmds
    {
        [Inject] public Mivotix.Di.IInjector Injector;

        public void SignIn(GoogleAuthTypes authType, Action<string, string> onComplete = null,
            Action<string> onFailed = null)
        {
            Injector.GetInstance<CmdSignInGoogle>().Init(authType, onComplete, onFailed).Execute();
        }

        public void SignOut(Action onComplete = null)
        {
            Injector.GetInstance<CmdSignOutGoogle>().Init(onComplete).Execute();
        }

        public void RevokeAccess(Action onComplete = null)
        {
            Injector.GetInstance<CmdRevokeAccessGoogle>().Init(onComplete).Execute();
        }

        public void AuthInited(Action onComplete)
        {
            CmdInitAuthGoogle cmdInitAuth = Injector.GetInstance<CmdInitAuthGoogle>();
            // A null callback is not added to the promise, and the command still runs.
            if (onComplete != null)
                cmdInitAuth.OnComplete.addOnce(onComplete);
            cmdInitAuth.execute();
        }

        public void AuthNormal(Action onComplete)
        {
            CmdNormalAuthGoogle cmdNormalAuth = Injector.GetInstance<CmdNormalAuthGoogle>();
            // Assigned before execute so that a completion during execute still finds the
            // callback.
            cmdNormalAuth.OnComplete = onComplete;
            cmdNormalAuth.execute();
        }

        public void LinkAccount(string googleId, string tocken, Action onComplete, bool isNormalMode)
        {
            Injector.GetInstance<CmdLinkedAccountGoogle>().Init(googleId, tocken, onComplete, isNormalMode).execute();
        }

        public void ToggleGoogleAccount()
        {
            Injector.GetInstance<CmdToggleAccountGoogle>().execute();
        }

        public void StartAccountValidator()
        {
            Injector.GetInstance<GoogleAccountValidator>().Execute();
        }
    }
}
