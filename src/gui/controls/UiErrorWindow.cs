/*
 * Shows a localized error message and reloads the app from BeforeClose, whichever button closes
 * it. The Continue button just closes. When Settings.EnableLogButtonInErrorWindow is on, a second
 * button first sends the log code, message and stack trace from ErrorWindowData.Info through
 * ILogCommands, then closes. Button keys are registered with the interactive system on enable and
 * removed on disable.
 */
using Brirerix.app;
using Brirerix.gui.core;
using Brirerix.gui.comp.windows;
using Brirerix.logSystem;
using Brirerix.logSystem.commands;
using Mivotix.Di;
using UnityEngine.EventSystems;
using Brirerix.model.proxy.localizeText;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;
using UnityEngine;

namespace Brirerix.gui.controls
{
    public class ErrorWindowData
    {
        public TextData Description;
        public TextData Header;
        public StatLogInfo Info;
    }

    public class UiErrorWindow : UiRootMediator<ErrorWindowData, CompErrorWindow>
    {
        [Inject] public UIInteractiveSystem UIInteractiveSystem;
        [Inject] public ILogCommands LogCommands;

        #region Fields with object key

        /// <summary>
        /// Button handlers are bound once here rather than in enable, so they stay attached across
        /// openings.
        /// </summary>
        protected override void init()
        {
            base.init();
            View.BtnNext.LocalizeText.SetTextLink("WindowError.BtnContinue", "UI");
            View.BtnNext.Click.add(onNextClick);
            View.BtnNext.SetObjectKey("UiErrorWindow.BtnNext");

            // With the setting off, the log button is hidden and gets no handler or key.
            if (Settings.EnableLogButtonInErrorWindow)
            {
                View.BtnLogAndNext.gameObject.SetActive(true);
                View.BtnLogAndNext.LocalizeText.SetTextLink("WindowError.BtnLog", "UI");
                View.BtnLogAndNext.Click.add(onLogClick);
                View.BtnLogAndNext.SetObjectKey("UiErrorWindow.BtnLogAndNext");
            }
            else
            {
                View.BtnLogAndNext.gameObject.SetActive(false);
            }

            if (View.BtnClose != null)
            {
                View.BtnClose.SetObjectKey("UiErrorWindow.BtnClose");
            }
        }
        #endregion

        /// <summary>
        /// Header and description are refreshed on each data change; the button captions are fixed
        /// in init.
        /// </summary>
        public override void dataChanged()
        {
            base.dataChanged();
            View.Header.Data = Data.Header;
            View.Description.Data = Data.Description;
        }

        protected override void enable()
        {
            base.enable();
            
            UIInteractiveSystem.AddInteractive(View.BtnNext.GetObjectKey());
            UIInteractiveSystem.AddInteractive(View.BtnLogAndNext.GetObjectKey());
            if (CloseBtn != null)
            {
                UIInteractiveSystem.AddInteractive(View.BtnClose.GetObjectKey());
            }
        }

        protected override void disable()
        {
            UIInteractiveSystem.RemoveInteractive(View.BtnNext.GetObjectKey());
            UIInteractiveSystem.RemoveInteractive(View.BtnLogAndNext.GetObjectKey());
            if (CloseBtn != null)
            {
                UIInteractiveSystem.RemoveInteractive(View.BtnClose.GetObjectKey());
            }
            base.disable();
        }

        private void onLogClick(PointerEventData obj)
        {
            // The log code and message form the first argument, joined by a newline; the stack
            // trace is passed separately.
            LogCommands.SendToSlack(Data.Info.LogCodeString + "\n" + Data.Info.Message, Data.Info.StackTrace);
            Close();
        }

        private void onNextClick(PointerEventData obj)
        {
            Close();
        }

        public override void BeforeClose()
        {
            // Reload runs after the base close logic, so any close, including the close button,
            // restarts the app.
            base.BeforeClose();
            AppData.App.Reload();
        }
    }
}
