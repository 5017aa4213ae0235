/*
 * Sets up the main scene when it loads and keeps the global timer running each frame. Awake needs
 * AppData.Application.DI to be configured already; it injects this component, copies the scene's
 * serialized camera, UI and layer references into the injected AppContext, shifts the world camera
 * and registers the layer manager with the container. After that, Update forwards every frame to
 * the injected timer, and Show and Hide switch both cameras on or off together.
 */
namespace Brirerix {
    using System;
    using Brirerix.app;
    using Brirerix.app.core;

    using Brirerix.Glib.utils;
    using Brirerix.gui.core;
    using UnityEngine;
    using Mivotix.Di;
    using UnityEngine.EventSystems;
    using Brirerix.locations;
    using Brirerix.utils;

    public class App : MonoBehaviour {

        [Inject]
        public IGlobalTimer timer;
        [Inject]
        public AppContext AppContext;

        [SerializeField]
        public Camera WorldCamera;

        [SerializeField]
        private Camera UiCamera;

        [SerializeField]
        private UILayerManager layerManager;

        [SerializeField]
        private GameObject RootUI;

        [SerializeField]
		private EventSystem EventSystem;

        [SerializeField]
        private GameObject TouchPlain;

        [SerializeField]
        private GameObject WorldLayer;

        [SerializeField]
        private Purchaser Purchaser;

        [SerializeField]
        private Transform ObjectCache;

        [SerializeField]
        private Canvas DebugCanvas;
        
        [SerializeField]
        private Canvas UICanvas;
        
        void Awake() {
            // Set before the DI check, so MainSceneApp is assigned even when the exception below
            // stops Awake.
            AppData.Application.MainSceneApp = this;

            // Set up DI
            if (AppData.Application.DI == null) {
                throw new Exception("App:DI not configurated");
            }

            // Must come before the AppContext assignments below, because AppContext and timer are
            // filled only by injection.
            AppData.Application.DI.InjectInto(this);

            AppContext.WorldCamera = WorldCamera;
            AppContext.WorldLayer = WorldLayer;
            AppContext.TouchPlain = TouchPlain;
            AppContext.UiCamera = UiCamera;
            AppContext.RootUI = RootUI;
            AppContext.EventSystem = EventSystem;
            // Coroutines started through the container run on this MonoBehaviour, so they stop
            // when this object is disabled or destroyed.
            AppContext.CoroutineContainer = new CoroutineContainer {Target = this};
            AppContext.LayerManager = layerManager;
            AppContext.Purchaser = this.Purchaser;
            AppContext.ObjectCache = ObjectCache;
            AppContext.DebugCanvas = DebugCanvas;
            AppContext.UICanvas = UICanvas;

            // Fully qualified because the static AppContext.Injector has the same name as the
            // instance field on this class.
            Brirerix.AppContext.Injector = AppData.Application.DI;

            // Adds the map position of grid cell (100, 100) to the camera's existing local
            // position, so the camera starts offset from where the scene placed it.
            this.AppContext.WorldCamera.transform.localPosition += GameGrid.IsoCellToMapCoors(100, 100);

            // Lets later injections receive the same UILayerManager that AppContext holds.
            AppData.Application.DI.MapValue(typeof(UILayerManager), layerManager);
        }

        public void Show() {
            if (WorldCamera != null) {
                WorldCamera.gameObject.SetActive(true);
            }

            if (UiCamera != null) {
                UiCamera.gameObject.SetActive(true);
            }
        }

        public void Hide() {
            if (WorldCamera != null) {
                WorldCamera.gameObject.SetActive(false);
            }

            if (UiCamera != null) {
                UiCamera.gameObject.SetActive(false);
            }
        }

        private void Update() {
            // Skips the tick when injection did not supply a timer.
            if (timer==null) {
                 return;
            }
            timer.Update();
        }
    }
}
