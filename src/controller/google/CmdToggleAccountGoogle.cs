/*
 * Toggles the Google link. If a link exists and its state is on, it declines the link and signs
 * out. Otherwise it starts a player-initiated sign-in. _executed blocks re-entry while that
 * sign-in is still running.
 */
using Glib.utils.commands;
using Brirerix.app;
using Brirerix.model.account;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.google
{
    public class CmdToggleAccountGoogle : ICommand
    {
        [Inject] public UserProxy UserProxy;
        [Inject] public IGoogleCmds GoogleCmds;
        [Inject] public Brirerix.controller.user.IUserCmds UserCmds;
        private bool _executed;
        
        public void execute()
        {
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdToggleAccountGoogle::execute {0}", _executed));

            // A second execute on this instance during an unfinished sign-in is ignored until
            // onComplete clears the flag.
            if (_executed)
                return;

            _executed = true;

            PlatformLink link = UserProxy.GetLink(LinkNames.Google);
            if (link != null && link.StateBool)
            {
                if (Settings.USE_LOG)
                    Debug.Log(string.Format("CmdToggleAccountGoogle::execute to false status"));

                // The decline path finishes synchronously here, so the guard is released at once.
                _executed = false;
                UserCmds.DeclineLink(LinkNames.Google);
                GoogleCmds.SignOut();
            }
            else
            {
                if (Settings.USE_LOG)
                    Debug.Log(string.Format("CmdToggleAccountGoogle::execute to true status"));
                // onComplete only clears the guard, and it runs when the normal auth command
                // completes.
                GoogleCmds.AuthNormal(onComplete);
            }
        }

        private void onComplete()
        {
            _executed = false;
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdToggleAccountGoogle::onComplete"));
        }
    }
}
