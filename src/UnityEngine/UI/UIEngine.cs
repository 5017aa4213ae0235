/*
 * Lazily creates a single engine that owns a UISystemsManager. Initialize runs only once and
 * injects dependencies into the manager before calling its Init. Destroy tears the manager down
 * and clears the static instance, so the next Instance access builds a fresh, uninitialized
 * engine.
 */
using Brirerix;

namespace UnityEngine.UI
{
    public class UIEngine
    {
        public bool EngineInited { get; private set; }

        public IUISystemManager Manager => _managerGame;

        private UISystemsManager _managerGame;

        private static UIEngine _instance;


        public static void Destroy()
        {
            if (_instance != null)
            {
                _instance._managerGame?.Destroy();
                _instance._managerGame = null;
            }
            _instance = null;
        }

        public static UIEngine Instance =>
            _instance ?? (_instance = new UIEngine());

        /// <summary>
        /// Constructing an engine directly also replaces the static instance with the new object.
        /// </summary>
        public UIEngine()
        {
            _instance = this;
            InitializeManager();
        }

        private void InitializeManager()
        {
            _managerGame = new UISystemsManager();
        }
        

        public void Initialize()
        {
            if (EngineInited) return;
            EngineInited = true;
            AppContext.Injector.InjectInto(_managerGame);
            _managerGame.Init();
        }

    }
    
}
