/*
 * Holds the window and placement logic shared by move commands. ShowUi builds a map editor window
 * handler, lets the subclass set the button flags through SetupUi, and routes the confirm, cancel,
 * flip and store buttons to handlers. The subclass exposes the edited object through the abstract
 * members. UpdatePossibleToDeploy turns the object's position, flipped size and map rules into
 * IsPossibleToDeploy, which drives the confirm button and the OnIsPossibleToDeployChange hook.
 * OnModeDeactivate closes the window and drops the handler.
 */
using System;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.gameModes;
using Brirerix.gui.controls.mapEditor;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.locations;
using Brirerix.objects.brirerixObject.view;
using Brirerix.confs.map;
using Mivotix.Di;

namespace Brirerix.objects.cmds  
{
    public abstract class CmdMoveObjectBase : ICommand, GameModeMove.IHandler
    {
        #region Injects/

        [Inject]
        public IUIRootManager UIRootManager;

        [Inject]
        public IGameModeManager GameModeManager;

        [Inject]
        public GameModeSignals GameModeSignals;

		[Inject]
		public UIDataUtils UIDataUtils;

        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public MapAreaInfoManager MapAreaInfoManager;

        #endregion


        /// <summary>
        /// Starts true, so a new session allows confirming until a check says otherwise.
        /// </summary>
        private bool _isPossibleToDeploy = true;
        private UiMoveObjectWindow.Handler _uiHandler;

        public abstract void execute();

        protected UiMoveObjectWindow.Handler UiHandler
        {
            get { return _uiHandler; }
        }

        protected void ShowUi()
        {
            _uiHandler = new UiMoveObjectWindow.Handler();
            SetupUi(_uiHandler);

            _uiHandler.OnConfirmClick.Lisener = OnConfirmClick;
            _uiHandler.OnCancelClick.Lisener = OnCancelClick;
            _uiHandler.OnFlipClick.Lisener = OnFlipClick;
            _uiHandler.OnStoreClick.Lisener = OnStoreClick;
            UpdateUi();
        }

        /// <summary>
        /// Opens the map editor window with the current handler as its data. It does nothing before
        /// ShowUi or after OnModeDeactivate.
        /// </summary>
        protected void UpdateUi()
        {
            if (_uiHandler != null)
            {
                var uiData = UIDataUtils.MapEditorWindowData();
                uiData.Data = _uiHandler;
                UIRootManager.Open(uiData);
            }
        }

        protected abstract void SetupUi(UiMoveObjectWindow.Handler handler);

        protected abstract void OnConfirmClick();

		/// <summary>
		/// Only switches to the main game mode; the handler itself reverts nothing.
		/// </summary>
		void OnCancelClick()
		{
			GameModeManager.Set(GameModeId.Main, null);  
		}

        protected abstract void OnStoreClick();

        /// <summary>
        /// Toggles the flip through the abstract property, mirrors it on the mediator, and
        /// re-checks placement with the new flip's size.
        /// </summary>
        void OnFlipClick()
        {
            ObjectIsFlipped = !ObjectIsFlipped;
            Mediator.IsFlipped = ObjectIsFlipped;
            UpdatePossibleToDeploy();
        }

        /// <summary>
        /// Builds the object's rectangle from its position and flipped size; for example, an object
        /// at (10,4) that measures 3x2 when flipped gives (10,4,3,2). The spot is deployable only
        /// when the "base" zone contains that rectangle and the grid can place it with the object's
        /// map layer and buffer zone.
        /// </summary>
        public void UpdatePossibleToDeploy()
        {
            var info = ObjectModel.Info;
            var rectangle = new IntRectangle(ObjectX, ObjectY, GetObjectWidth(ObjectIsFlipped), GetObjectHeight(ObjectIsFlipped));
            IsPossibleToDeploy = MapAreaInfoManager.GetMapZone("base").ContainsRectangle(rectangle) &&
                        LocationModule.Current.Grid.canPlace(rectangle, info.MapLayer, info.BufferZoneSize, true);
        }


        int GetObjectWidth(bool flip)
        {
            return ObjectModel.Info.GetWidth(flip);
        }

        int GetObjectHeight(bool flip)
        {
            return ObjectModel.Info.GetHeight(flip);
        }

        public bool IsPossibleToDeploy
        {
            get { return _isPossibleToDeploy; }
            // Equal values return early, so ConfirmEnabled and the hook change only when the
            // result changes. A change uses _uiHandler without a null check, so it needs ShowUi to
            // have run.
            set
            {
                if(_isPossibleToDeploy == value)
                {
                    return;
                }

                _isPossibleToDeploy = value;
                _uiHandler.ConfirmEnabled = _isPossibleToDeploy;
                OnIsPossibleToDeployChange();
            }
        }

        protected virtual void OnIsPossibleToDeployChange()
        {
           
        }

        /// <summary>
        /// Closes the window by its name and resets the handler before dropping it.
        /// </summary>
        public virtual void OnModeDeactivate()
        {
            if (_uiHandler != null)
            {
                UIRootManager.Close("MapEditorWindow");
                _uiHandler.Reset();
            }

            _uiHandler = null;
        }

        #region IMoveCmds

        public abstract bool ChangeTargetIsSupported { get; }
        public abstract Func<BrirerixObjectModel, bool> TargetFilter { get; }
        public abstract void ChangeTarget(BrirerixObjectMediator newTarget);
        public abstract  void SetObjectPosition(int x, int y);
        public abstract BrirerixObjectMediatorBase Mediator { get; }
        public abstract BrirerixObjectModel ObjectModel { get; }
        public abstract bool ObjectIsFlipped { get; set; }
        public abstract  int ObjectX { get; }
        public abstract  int ObjectY { get; }

        #endregion
    }
}
