/*
 * Max-level window. init sets localized texts on the header, the info text and both buttons, marks
 * both buttons as always interactive, and hides the web button when AppProxy.SocFacebookUrl is
 * empty. While the window is enabled, the continue button closes it and the web button opens that
 * URL through UtilsCmds.
 */
using Brirerix.controller.utils;
using Brirerix.gui.comp.windows;
using Brirerix.utils;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;
namespace Brirerix.gui.controls{
    public class UIWindowMaxLevel : UiRootMediator<int,CompMaxLevel>
    {
        [Mivotix.Di.Inject]
        public IUtilsCmds UtilsCmds;

        [Inject]
        public AppProxy AppProxy;
        protected override void init()
        {
            base.init();
            View.BtnContinue.LocalizeText.SetTextLink("WindowMaxLevel.BtnContinue", "UI");
            View.BtnContinue.SetObjectKey(UILinks.ALWAYS_INTERACTIVE);
            View.BtnFacebook.LocalizeText.SetTextLink("WindowMaxLevel.BtnWeb", "UI");
            View.BtnFacebook.SetObjectKey(UILinks.ALWAYS_INTERACTIVE);
            View.TxtHead.SetTextLink("WindowMaxLevel.Header", "UI");
            View.TxtInfo.SetTextLink("WindowMaxLevel.Info", "UI");
            // The button is hidden up front when there is no URL. The click handler checks again
            // because enable attaches it regardless.
            if (string.IsNullOrEmpty(AppProxy.SocFacebookUrl))
            {
                Brirerix.utils.GOUtils.SetActive(View.BtnFacebook.gameObject, false);
            }
        }

        protected override void enable()
        {
            base.enable();
            // Handlers are added in enable and removed in disable, so clicks are handled only
            // while the window is enabled.
            View.BtnContinue.Click.add(BtnContinueClicked);
            View.BtnFacebook.Click.add(BtnToWebClicked);
        }

        private void BtnToWebClicked(PointerEventData obj)
        {
            if (string.IsNullOrEmpty(AppProxy.SocFacebookUrl))
            {
                return;
            }
            UtilsCmds.OpenUrl(AppProxy.SocFacebookUrl);
        }

        private void BtnContinueClicked(PointerEventData obj)
        {
            Close();
        }

        protected override void disable()
        {
            base.disable();
            View.BtnContinue.Click.remove(BtnContinueClicked);
            View.BtnFacebook.Click.remove(BtnToWebClicked);
        }
    }
}
