/*
 * Fills a preloader message window with localized texts and shows or hides it. Every Show method
 * first activates the game object, then sets the header, description and button labels through
 * GetText. GetText looks the texts up in the "Preloader" bundle through the LocalizeTextProvider
 * taken from AppData.Application.DI. The error variant inserts the error code into its description
 * as the ERROR parameter.
 */
using Brirerix.app;
using DG.Tweening;
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.preloader
{
    public class PreloaderMessageWindow : MonoBehaviour
    {

        [SerializeField]
        public TextMeshProUGUI TxtHead;

        [SerializeField]
        public TextMeshProUGUI TxtDescr;

        [SerializeField]
        public TextMeshProUGUI TxtBtn;

        [SerializeField]
        public Button Btn;

        [SerializeField]
        public TextMeshProUGUI TxtBtnExit;

        [SerializeField]
        public Button BtnExit;
        
        /// <summary>
        /// Instead of throwing, returns a marker of two to five hashes when the application, its DI
        /// container, the provider or the text is missing; the count shows which step failed.
        /// </summary>
        private string GetText(string key, string paramKey = null, string paramValue = null)
        {
            if (AppData.Application == null) return "##";
            if (AppData.Application.DI == null) return "###";
            var loc = AppData.Application.DI.GetInstance<LocalizeTextProvider>();
            if (loc == null) return "####";
            var textData = new TextData
            {
                BundleKey = "Preloader",
                TextLink = key
            };
            // The parameter is set only when both key and value are non-empty; otherwise the text
            // is looked up with no substitution.
            if (!string.IsNullOrEmpty(paramKey) && !string.IsNullOrEmpty(paramValue))
            {
                textData.SetInParam(paramKey, paramValue);
            }
            var text = loc.GetText(textData);
            return string.IsNullOrEmpty(text) ? "#####" : text;
        }
        
        public void ShowError(int errorCode, string errorMessage)
        {
            gameObject.SetActive(true);
            // Codes 6 and 7 share the network-not-reachable texts: errorCode 7 gives that header
            // and ERROR="7" in the description. Every other code gets the generic error texts.
            switch (errorCode)
            {
                case 6:
                case 7:
                    TxtHead.text = GetText("Window.HeadNetNotReachable");
                    TxtDescr.text = GetText("Window.MessageNetNotReachable", "ERROR", errorCode.ToString());
                    break;
                default:
                    TxtHead.text = GetText("Window.HeadError");
                    TxtDescr.text = GetText("Window.MessageError", "ERROR", errorCode.ToString());    
                    break;
            }
            
            TxtBtn.text = GetText("Window.BtnError");
            TxtBtnExit.text = GetText("Window.BtnExit");
        }

        public void ShowToUpdate()
        {
            gameObject.SetActive(true);
            TxtHead.text = GetText("Window.HeadToUpdate");
            TxtBtn.text = GetText("Window.BtnToUpdate");
            TxtDescr.text = GetText("Window.MessageToUpdate");
            TxtBtnExit.text = GetText("Window.BtnExit");
        }
        
        public void ShowToSpaceRequired()
        {
            gameObject.SetActive(true);
            // Destroys the Btn object rather than hiding it, so this window cannot show that
            // button again; the exit label is not set here.
            Destroy(Btn.gameObject);
            TxtHead.text = GetText("Window.HeadToSpaceRequired");
            TxtBtn.text = GetText("Window.BtnToSpaceRequired");
            TxtDescr.text = GetText("Window.MessageToSpaceRequired");
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
