/*
 * Links a signed-in Google id to the player's account. If the stored link already has this id, the
 * link is accepted directly. Otherwise the server is asked to link, and its reply leads to one of
 * three outcomes: accept, sign out with a logged error, or open a profile-choice window. The
 * player's choice in that window is sent back to the server. Confirming a switch stores the
 * returned key, accepts the link and reloads the app, while the other replies decline or sign out
 * and then finish. Init must be called before execute, and the completion callback runs at most
 * once.
 */
using System;
using Glib.utils.commands;
using Brirerix.app;
using Brirerix.gui.core;
using Brirerix.gui.controls.options;
using Brirerix.gui.utils;
using Brirerix.initApp;
using Brirerix.logSystem;
using Brirerix.model.account;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.google
{
    public class CmdLinkedAccountGoogle : ICommand
    {
        [Inject] public INetBridge_Utils Srv;
        [Inject] public UserProxy UserProxy;
        [Inject] public Brirerix.controller.user.IUserCmds UserCmds;
        [Inject] public IGoogleCmds GoogleCmds;
        [Inject] public UIDataUtils UIDataUtils;
        [Inject] public IUIRootManager UiRootManager;
        [Inject] public ComSetPlayerPref ComSetPlayerPref;
        [Inject] public LogFacade LogFacade;

        private string _googleId;
        private string _tocken;
        private Action _onComplete;
        private bool _isNormalMode;

        public CmdLinkedAccountGoogle Init(string googleId, string tocken, Action onComplete, bool isNormalMode)
        {
            _googleId = googleId;
            _tocken = tocken;
            _onComplete = onComplete;
            _isNormalMode = isNormalMode;
            return this;
        }

        /// <summary>
        /// The callback is cleared before it is invoked, so a repeated or re-entrant Complete does
        /// nothing.
        /// </summary>
        private void Complete()
        {
            Action action = _onComplete;
            _onComplete = null;
            if (action == null)
                return;
            action();
        }

        public void execute()
        {
            PlatformLink link = this.UserProxy.GetLink(LinkNames.Google);
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdLinkedAccountGoogle::execute link={0}", link));

            if (link != null && link.Uid == _googleId)
            {
                this.UserCmds.AcceptLink(LinkNames.Google, _googleId);
                Complete();
            }
            else
            {
                // addOnce drops the handler after the first server reply.
                Srv.GoogleIdLink(_googleId, _tocken).addOnce(GoogleIdLinkComplete);
            }
        }

        private void GoogleIdLinkComplete(int state, int level, bool dataIsDestroyed)
        {
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdLinkedAccountGoogle::GoogleIdLinkComplete state={0} level={1} dataIsDestroyed={2}",
                    state, level, dataIsDestroyed));

            // State 1 is success, 0 is an error that signs out, 2 asks the player to choose
            // between profiles. Other states do nothing, and state 2 does not call the completion
            // callback here.
            if (state == 1)
            {
                this.UserCmds.AcceptLink(LinkNames.Google, _googleId);
                Complete();
            }
            else if (state == 0)
            {
                GoogleCmds.SignOut();
                LogFacade.AppError(4600,
                    string.Format("Linked account error1! isNormalMode={0} googleId={1}",
                        _isNormalMode, _googleId));
                Complete();
            }
            else if (state == 2)
            {
                // The window receives the server's level and data-destroyed flag and calls
                // LinkConfirmHandler with the player's answer. Completion then depends on the
                // confirm reply.
                var uiRootData = UIDataUtils.UIProfileData();
                uiRootData.Data = new UIProfileData()
                {
                    LocationLevel = level,
                    DestroyFlag = dataIsDestroyed,
                    LinkConfirmCallBack = this.LinkConfirmHandler,
                };

                UiRootManager.Open(uiRootData);
            }
        }

        /// <summary>
        /// The player's answer is forwarded unchanged to the server.
        /// </summary>
        private void LinkConfirmHandler(bool aconfirm)
        {
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdLinkedAccountGoogle::LinkConfirmHandler aconfirm={0}", aconfirm));

            Srv.GoogleIdLinkConfirm(aconfirm).addOnce(GoogleIdLinkConfirmComplete);
        }

        private void GoogleIdLinkConfirmComplete(int aState, string aKey)
        {
            if (Settings.USE_LOG)
                Debug.Log(string.Format("CmdLinkedAccountGoogle::GoogleIdLinkConfirmComplete state={0} aKey={1}", aState, aKey));

            // Reply 1 switches to the server profile, 3 declines the link and signs out, 0 signs
            // out and logs error 4601, and any other value just completes.
            if (aState == 1)
            {
                ComSetPlayerPref.Init("GameKeyId", aKey).execute();
                this.UserCmds.AcceptLink(LinkNames.Google, _googleId);
                // The app reloads here without calling Complete, so the caller's callback does not
                // run on this path.
                AppData.App.Reload();
            }
            else if (aState == 3)
            {
                UserCmds.DeclineLink(LinkNames.Google);
                GoogleCmds.SignOut();
                Complete();
            }
            else if (aState == 0)
            {
                GoogleCmds.SignOut();
                LogFacade.AppError(4601,
                    string.Format("Linked account error2! isNormalMode={0} googleId={1}",
                        _isNormalMode, _googleId));
                Complete();
            }
            else
            {
                Complete();
            }
        }
    }
}
