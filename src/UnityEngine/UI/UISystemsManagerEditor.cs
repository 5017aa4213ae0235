/*
 * Offers the same three system slots as UISystemsManager but fills them with editor variants,
 * built in Init without injection; until Init runs every property returns null, and Destroy tears
 * the systems down and clears them.
 */
using Mivotix.Di;
using UnityEngine.UI.systems;
using UnityEngine.UI.systems.btn;
using UnityEngine.UI.systems.text;

namespace UnityEngine.UI
{
    public class UISystemsManagerEditor: IUISystemManager
    {
        private UIImageSystemEditor _imageSystem;

        private UITextSystemEditor _textSystem;

        private UIBtnSystemEditor _btnSystem;

        /// <summary>
        /// The image and text editor systems have empty bodies, so calls routed to them do nothing.
        /// </summary>
        public void Init()
        {
            _imageSystem = new UIImageSystemEditor();
            _textSystem = new UITextSystemEditor();
            _btnSystem = new UIBtnSystemEditor();
        }

        public void Destroy()
        {
            _imageSystem?.DestroySystem();
            _textSystem?.DestroySystem();
            _btnSystem?.DestroySystem();
            _imageSystem = null;
            _textSystem = null;
            _btnSystem = null;
        }

        public IUIImageSystem ImageSystem => _imageSystem;

        public IUITextSystem TextLocalizationSystem => _textSystem;

        public IUIBtnSystem BtnSystem => _btnSystem;
    }
}
