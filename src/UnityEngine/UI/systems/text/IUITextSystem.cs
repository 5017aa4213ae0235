/*
 * Declares a text component that has data, text and a link whose bundle key defaults to "UI", plus
 * a system that validates such components.
 */
using Brirerix.model.proxy.localizeText;

namespace UnityEngine.UI.systems.text
{
    public interface ICompText
    {
        TextData Data { get; set; }
        string text { get; set; }
        void SetTextLink(string textLink, string bundleKey = "UI");
    }

    public interface IUITextSystem
    {
        void Init();

        void DestroySystem();

        void Validate(ICompText textAdv);
    }
}
