/*
 * Regularly checks that a player whose Google link is on is still authenticated. Execute
 * subscribes to PauseChanged. Each change stops any pending check and, if auth is available,
 * schedules one on the next timer tick. A tick validates while the link is on, and each result
 * either schedules the next tick or ends checking. When the link is on but the proxy is not
 * authenticated, it removes the link and toggles the account. StopValidate resets the counter, so
 * at most ten validations run between restarts.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using Brirerix.app;
using Brirerix.model.account;
using Brirerix.userData;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.controller.google
{
    public class GoogleAccountValidator : CmdGoogleBase
    {
        private const int Limit = 10;
        [Inject] public UserProxy UserProxy;
        [Inject] public AppProxy AppProxy;
        [Inject] public AppSignals AppSignals;
        [Inject] public IGlobalTimer Timer;
        [Inject] public IGoogleCmds GoogleCmds;
        [Inject] public Brirerix.controller.user.IUserCmds UserCmds;
        /// <summary>
        /// Number of validations since the last StopValidate. StartValidate stops scheduling once
        /// it reaches 10.
        /// </summary>
        private int _count;

        public override void Execute()
        {
            if (!IsInited || !IsAvaible)
                return;
            if (Settings.USE_LOG)
                Debug.Log(string.Format("GoogleAccountValidator::Execute"));

            // Nothing is checked until the first pause change, and add keeps the handler for every
            // later change.
            AppSignals.PauseChanged.add(OnActivateChanged);
        }

        private void OnActivateChanged()
        {
            StopValidate();
            if (IsAvaible)
                StartValidate();
        }

        private void StopValidate()
        {
            _count = 0;
            if (Timer != null)
            {
                Timer.onTick.remove(OnTick);
            }

            if (Signals != null)
            {
                Signals.OnValidate.remove(OnValidate);
            }
        }

        private void StartValidate()
        {
            if (!AppProxy.IsActive)
                return;
            // For example, after the tenth Validate _count is 10, so no further tick is scheduled
            // until a pause change resets it.
            if (_count >= 10)
                return;
            if (!UserProxy.GetLinkStateBoolean(LinkNames.Google))
                return;
            // addOnce schedules a single tick, and OnValidate adds the next one.
            Timer.onTick.addOnce(OnTick);
        }

        private void OnTick()
        {
            bool linkStatus = UserProxy.GetLinkStateBoolean(LinkNames.Google);
            if (linkStatus)
                Validate();
            else
                StopValidate();
        }

        private void Validate()
        {
            if (!IsAvaible)
                return;
            _count++;
            Signals.OnValidate.addOnce(OnValidate);
            // Joins a validation that is already running instead of starting another.
            if (!Instance.InValidate())
                Instance.ValidateStates();
        }

        private void OnValidate()
        {
            if (!IsAvaible)
                return;
            bool linkStatus = UserProxy.GetLinkStateBoolean(LinkNames.Google);
            if (Settings.USE_LOG)
                Debug.Log(string.Format("GoogleAccountValidator::OnValidate status={0} IsAuthenticated={1}",
                    linkStatus, Proxy.IsAuthenticated));

            // A link that is on while the proxy is not authenticated ends validation and resets
            // the account. Any other result schedules the next check.
            if (linkStatus && !Proxy.IsAuthenticated)
            {
                StopValidate();
                UpdateAccounts();
            }
            else
                StartValidate();
        }

        private void UpdateAccounts()
        {
            UserCmds.RemoveLink(LinkNames.Google);
            GoogleCmds.ToggleGoogleAccount();
        }
    }
}
