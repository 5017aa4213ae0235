using System;




using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;

using Mivotix.Di;

using Brirerix.gui.core;

using Brirerix.iso;

using Brirerix.utils;

using Brirerix.Glib.utils;





namespace Brirerix
{
    public class AppContext
    {

        #region Public Stuff



        /// <summary>

        /// eventsystem is somewhere outside we must care about it

        /// </summary>

        public EventSystem EventSystem;



        /// <summary>

        /// outside camera for NGUI

        /// </summary>

        public Camera UiCamera { get; set; }



        /// <summary>

        /// UiRoot component if exists or it's GameObject

        /// </summary>

        public GameObject RootUI { get; set; }



        /// <summary>

        /// DebugLayer

        /// </summary>

        public Canvas DebugCanvas { get; set; }



        /// <summary>

        /// UILayer

        /// </summary>

        public Canvas UICanvas { get; set; }



        public UILayerManager LayerManager;



        /// <summary>
        /// Static, so it is shared by every AppContext.
        /// </summary>
        public static IInjector Injector;



        public ICoroutineContainer CoroutineContainer;



        /// <summary>

        /// Use lazy initialization for optimization reasons

        /// </summary>

        public ZoomSettings ZoomSettings

        {

            get

            {

                if (_zoomSettings == null)

                {

                    // If the camera has no ZoomSettings, this lookup repeats on every get.
                    _zoomSettings = WorldCamera.GetComponent<ZoomSettings>();

                }



                return _zoomSettings;

            }

        }



        /// <summary>

        /// Camera in which we can see our app

        /// </summary>

        public Camera WorldCamera

        {

            get { return _worldCamera; }

            set

            {

                _worldCamera = value;

                // Equals the camera's forward direction at assignment time only. Later rotation of
                // the camera does not update CameraVector, so reassign WorldCamera after rotating
                // it. Assigning null throws here.
                _cameraVector = WorldCamera.transform.rotation * new Vector3(0, 0, 1);

            }

        }



        /// <summary>

        /// Iso scene of the world layer

        /// </summary>

        public IsoBase IsoScene

        {

            get

            {

                if (_isoSceneBehaviour == null)

                {

                    // On first access this adds an IsoSceneBehaviour to the "world" layer, so
                    // LayerManager must already be set. Unity's null check also adds a new one if
                    // the component was destroyed.
                    _isoSceneBehaviour = LayerManager.GetLayerTransform("world").gameObject.AddComponent<IsoSceneBehaviour>();

                }



                return _isoSceneBehaviour.IsoScene;

            }

        }



        /// <summary>

        /// The root object of world, we will add there our iso objects, like iso characters, etc.

        /// </summary>

        public GameObject WorldLayer{ get; set; }



        public GameObject TouchPlain { get; set; }



        public Collider TouchPlainCollider

        {

            get

            {

                if (_touchPlainCollider == null)

                {

                    // Cached on the first hit only. Replacing TouchPlain later keeps returning the
                    // old collider.
                    _touchPlainCollider = TouchPlain.GetComponent<Collider>();

                }



                return _touchPlainCollider;

            }

        }



        /// <summary>
        /// Zero until WorldCamera is assigned.
        /// </summary>
        public Vector3 CameraVector

        {

            get { return _cameraVector; }

        }



        public Transform ObjectCache;



        public Purchaser Purchaser;



        #endregion



        private Vector3 _cameraVector = Vector3.zero;

        private Camera _worldCamera;

        private IsoSceneBehaviour _isoSceneBehaviour;

        private Collider _touchPlainCollider;

        private ZoomSettings _zoomSettings;

    }

}
