/*
 * Base for game modes that turns pinch gestures and mouse-wheel scrolling into camera zoom changes
 * on the injected game world, and records each applied zoom in the profile options so
 * SaveCameraZoom can persist it. Subclasses use the injected services to build an input-mode
 * context, and pair AddMouseWheelListener with RemoveMouseWheelListener because the wheel is
 * polled on every global-timer frame.
 */
using System;
using Brirerix.inputs;
using Brirerix.inputs.modes;
using Brirerix.objects;
using Brirerix.objects.cmds;
using Brirerix.utils;
using Brirerix.modules.profileOptions;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gameModes
{
   	public abstract class GameModeAbstract
	{
        private const float ZoomInches = 2f;
        
		[Inject]
		public IInputManager InputManager;

		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;

		[Inject]
		public IObjectCmds ObjectCmds;

		[Inject]
		public IGameWorldInteractive GameWorldInteractive;

        [Inject]
        public GameWorldSignals GameWorldSignals;

        [Inject]
        public GameWorldCmds GameWorldCmds;

        [Inject]
        public IGlobalTimer GlobalTimer;

        [Inject]
        public ProfileOptions ProfileOptions;

        [Inject]
        public AppContext AppContext;

        [Inject]
        public GameModeSignals GameModeSignals;

        public bool IsLocked { get; set; }

        public IGameModeManager Manager { get; set; }

        /// <summary>
        /// Converts the finger-distance change from pixels to inches using Screen.dpi, then scales
        /// it by half the zoom range; for example 160 px at 320 dpi with a range of 10 to 30 gives
        /// 0.5 * 10 = 5.
        /// </summary>
        public void ZoomCamera(float distanceBetweenFingersDelta)
        {
            float pixelsPerInch = Screen.dpi;
            float distanceBWFingerInches = distanceBetweenFingersDelta / pixelsPerInch;
            var zoomSettings = AppContext.ZoomSettings;
            UpdateCameraZoom(distanceBWFingerInches * ((zoomSettings.ZoomMax - zoomSettings.ZoomMin) / 2f));
        }

        /// <summary>
        /// Writes out the value that UpdateCameraZoom last recorded in ProfileOptions.Zoom.
        /// </summary>
        public void SaveCameraZoom()
        {
            ProfileOptions.Zoom.save();
        }

        protected InputModeStateManager.Context CreateInputModeStateManagerContext()
        {
            return new InputModeStateManager.Context{
                GameWorld = GameWorldInteractive,
                GameWorldSignals = GameWorldSignals,
                GameWorldCmds = GameWorldCmds,
                ZoomSettings = AppContext.ZoomSettings,
                GameModeSignals = GameModeSignals
            };
        }

        protected void AddMouseWheelListener()
        {
            GlobalTimer.onFrame.add(UpdateMouseWheel);
        }

        protected void RemoveMouseWheelListener()
        {
            GlobalTimer.onFrame.remove(UpdateMouseWheel);
        }

        /// <summary>
        /// Any positive wheel reading zooms by a fixed +1.5 and any negative reading by -1.5,
        /// whatever the scroll magnitude.
        /// </summary>
        private void UpdateMouseWheel()
        {
            if (Input.GetAxis("Mouse ScrollWheel") > 0f)
            {
                UpdateCameraZoom(1.5f);
            }

            if (Input.GetAxis("Mouse ScrollWheel") < 0f)
            {
                UpdateCameraZoom(-1.5f);
            }
        }

        /// <summary>
        /// Does nothing while zoom is disabled. The zoom is read back after being set, so the
        /// profile stores the value the game world reports rather than the requested sum.
        /// </summary>
        private void UpdateCameraZoom(float delta)
        {
            if (GameWorldInteractive.IsZoomEnabled)
            {
                GameWorldInteractive.SetCameraZoom(GameWorldInteractive.GetCameraZoom() + delta);
                ProfileOptions.Zoom.Zoom = GameWorldInteractive.GetCameraZoom();
            }
        }
    }
}
