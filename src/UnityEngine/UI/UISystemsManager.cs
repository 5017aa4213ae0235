/*
 * Creates the image, text and button systems up front, then on Init injects into each one and
 * initializes it, image first and button last. Injector must already be injected before Init, as
 * UIEngine.Initialize does; otherwise the first InjectInto call throws.
 */
using Mivotix.Di;
using UnityEngine.UI.systems;
using UnityEngine.UI.systems.btn;
using UnityEngine.UI.systems.text;

namespace UnityEngine.UI
{
    public class UISystemsManager: IUISystemManager
    {
        [Inject]
        public IInjector Injector;

        private UIImageSystem _imageSystem;

        private UITextSystem _textSystem;

        private UIBtnSystemGame _btnSystem;


        /// <summary>
        /// The systems exist before Init, so the image and text systems can queue Validate calls
        /// made before then.
        /// </summary>
        public UISystemsManager()
        {
            _imageSystem = new UIImageSystem();
            _textSystem = new UITextSystem();
            _btnSystem = new UIBtnSystemGame();
        }

        public void Init()
        {
            Injector.InjectInto(_imageSystem);
            _imageSystem.Init();
            Injector.InjectInto(_textSystem);
            _textSystem.Init();
            Injector.InjectInto(_btnSystem);
            _btnSystem.Init();
        }

        /// <summary>
        /// Each system is torn down before its field is nulled, so all three properties return null
        /// afterwards.
        /// </summary>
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
