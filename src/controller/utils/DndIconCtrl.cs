/*
 * Controls the icon that follows a drag: it builds a RectTransform holder on the "DragAndDrop"
 * layer, has UICmds load the DND icon prefab into it through a UiIcon mediator, plays an "Open"
 * animation once the mediator is inited and a "Close" animation before teardown. Position is
 * remembered in _localPosition, so a value set before Init or between drags is applied when the
 * holder exists. Reset is the single teardown path, cancelling any running animation and
 * destroying both the mediator and the holder.
 */
using Brirerix.confs.addrInfo;
using Brirerix.gui.controls;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.controls.hints;
using Brirerix.gui.core;
using Brirerix.gui.core.animations;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.provider;
using System;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.utils
{
	public class DndIconCtrl
    {
		[Inject] public AppContext AppContext;
		[Inject] public IInjector Injector;
		[Inject] public IItemInfoProvider ItemInfoProvider;
		[Inject] public UICmds UICmds;

		private GameObject _uiGameObject;
		private UiIcon _uiMediator;
		private UIAnimTask _task;
		private Vector3 _localPosition;

		public DndIconCtrl()
        {            
        }

		public void Init(ItemPoint itemPoint, HintData hint = null)
		{
			// Resolves the item's icon link under the "default" key and reuses the asset-link
			// overload.
			Init(ItemInfoProvider.getInfo(itemPoint, true).GetIcon("default"), hint);
		}

        public void Init(AssetLink assetLink, HintData hint = null)
        {            
	        // Tears down a previous icon first, so calling Init during a drag replaces it instead
	        // of leaving it on the layer.
	        Reset();

	        RectTransform dndLayerTransform = AppContext.LayerManager.GetLayerTransform("DragAndDrop") as RectTransform;
			_uiGameObject = new GameObject("Drag Item", new Type[] { typeof(RectTransform) });
	        _uiMediator = Injector.InstantiateUnmapped<UiIcon>();
	        _uiMediator.Inited.addOnce(onInited);
	        UICmds.InitUI(_uiMediator, AssetKeys.DNDIcon, _uiGameObject.transform);

            updateGameObjectPosition(_localPosition);
	        _uiMediator.Hint = hint;
	        _uiMediator.Data = assetLink;
			// The local position and scale are kept: Position is a point of the layer.
			_uiGameObject.transform.SetParent(dndLayerTransform, false);
			_uiGameObject.transform.localScale = Vector3.one;
		}

		private void onInited()
		{
	        _task = new UIAnimTask
	        {
		        AnimName = "Open",
		        Target = _uiMediator,
		        TriggerName = "Open",
		        CompleteClb = openComplete
	        };
	        UICmds.PlayAnim(_task);
		}

		private void openComplete()
		{
			_task = null;
		}

		public Vector3 Position
		{
			get
			{
                // Without a holder the getter reports zero, even when a position is stored for the
                // next Init.
                if (_uiGameObject != null)
                {
                    return _uiGameObject.transform.localPosition;
                }

                return Vector3.zero;
            }
			set
			{
                _localPosition = value;
                updateGameObjectPosition(_localPosition);
            }
		}

        private void updateGameObjectPosition(Vector3 value)
        {
            if (_uiGameObject != null)
            {
                _uiGameObject.transform.localPosition = value;
            }
        }

        public void Close(bool immidiately = false)
		{
            // Clearing the stored position means the next Init starts at the layer origin unless
            // Position is set again.
            _localPosition = Vector3.zero;
            // With no inited mediator nothing can animate, so teardown happens at once; otherwise
            // a still running Open animation is cancelled before Close starts.
            if (immidiately || _uiMediator == null || !_uiMediator.IsInited)
			{
				Reset();
			}
			else
			{
				if (_task != null)
				{
					UICmds.ResetAnim(_task.Uid);
					_task = null;
				}
				_task = new UIAnimTask
				{
					AnimName = "Close",
					Target = _uiMediator,
					TriggerName = "Close",
					CompleteClb = closeComplete
				};
				UICmds.PlayAnim(_task);
			}
		}

		private void closeComplete()
		{
			_task = null;
            Reset();
		}

		private void Reset()
		{
			if (_task != null)
			{
				UICmds.ResetAnim(_task.Uid);
				_task = null;
			}

			if (_uiMediator != null)
			{
				_uiMediator.Inited.remove(onInited);
				_uiMediator.Destroy(true);
			}

			if (_uiGameObject != null)
			{
				UnityEngine.Object.Destroy(_uiGameObject);
			}

			_uiMediator = null;
			_uiGameObject = null;
		}
	}
}
