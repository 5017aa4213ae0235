/*
 * Drives a chest animation inside a parent mediator. Start creates a chest mediator, or reuses it
 * for the same asset, then waits for it to initialize and be active before triggering "Open". When
 * the "Open" state exits, it triggers "Close" and listens once for an animation event; a
 * "chestOpen" event dispatches OnAnimComplete. Init must run before Start, because Start uses the
 * commands, parent, injector and view stored there. Steps that need an active object are queued
 * with the UI commands until activation.
 */
using Brirerix.gui.core;
using Brirerix.gui.comp.box.collectCards;
using Mivotix.Di;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.utils;
using org.osflash.signals;

namespace Brirerix.gui.controls.box.collectCards
{
	class UIChestHandler
	{
		IUiMediatorComposite _parent;
		UICmds _uiCmds;
		IInjector _injector;
		CompWindowCollectCards_StateCollect _view;
		IUIMediator _chest;
		AssetLink _asset;
		public Signal OnAnimComplete = new Signal ();
		public UIChestHandler ()
		{
		}

		public void Enable ()
		{
			
		}

		public void Disable ()
		{
			destroyChest ();
		}


		public void Start (AssetLink asset)
		{
			// A different asset key destroys the old chest, which also resets _asset to
			// AssetLink.Null so a new chest is built below.
			if (!_asset.IsEquals (asset.Key))
			{
				destroyChest ();
			}
			// Listeners from a previous run are removed before new ones are added, so repeated
			// Start calls on the same chest do not stack handlers.
			removeAnimHandler ();
			_asset = asset;
			if (_chest == null) {
				_chest = _injector.InstantiateUnmapped<UIMediator> ();
				_uiCmds.InitUI (_chest, _asset, _view.ChestContainer.transform);
				_parent.AddChild (_chest);
			}
			if (_chest.IsInited) {
				onChestInited ();
			} else {
				_chest.Inited.addOnce (onChestInited);
			}
		}

		public void Destroy ()
		{
			Disable ();
			// The signal is null after a first Destroy, so a second call skips this block.
			if(OnAnimComplete!=null)
			{
				OnAnimComplete.removeAll ();
				OnAnimComplete = null;
			}
			_chest = null;
			_parent = null;
			_injector = null;
			_view = null;
		}

		public void Init (UICmds uiCmds, IUiMediatorComposite parent, IInjector injector, CompWindowCollectCards_StateCollect view)
		{
			_uiCmds = uiCmds;
			_parent = parent;
			_injector = injector;
			_view = view;
		}

		private void destroyChest ()
		{
			_asset = AssetLink.Null;
			if (_chest != null) {
				removeAnimHandler ();
				_chest.Inited.remove (onChestInited);
				_parent.RemoveChild (_chest);
				_chest.Destroy (true);
				_chest = null;
			}
		}

		private void removeAnimHandler ()
		{
			if(_chest!=null)
			{
				_uiCmds.RemoveOnActivatedActions (_chest);	
			}
			if (_chest != null && _chest.Animations != null)
			{
				_chest.Animations.StateExit.remove (onOpenChestStateExit, "Open", "Base Layer");
				_chest.Animations.OnStateEvent.remove(onAnimationEvent);
			}
		}

		private void onOpenChestStateExit ()
		{
			if (_chest.gameObject.activeInHierarchy) {
				playClose ();
			} else {
				_uiCmds.AddOnActivatedAction (_chest, playClose);
			}
		}

		private void playClose ()
		{
			_uiCmds.RemoveOnActivatedAction (_chest, playClose);
			_chest.Animations.OnStateEvent.addOnce(onAnimationEvent);
			_chest.Animations.SetAnimatorTrigger ("Close");
		}

		private void onAnimationEvent (string evt)
		{
			if (evt == "chestOpen") {
				OnAnimComplete.dispatch ();
			}
		}

		private void onChestInited ()
		{
			if (_chest.gameObject.activeInHierarchy) {
				playOpen ();
			} else {
				_uiCmds.AddOnActivatedAction (_chest, playOpen);
			}
		}

		private void playOpen ()
		{
			_uiCmds.RemoveOnActivatedAction (_chest, playOpen);
			_chest.Animations.SetAnimatorTrigger ("Open");
			_chest.Animations.StateExit.addOnce (onOpenChestStateExit, "Open", "Base Layer");
		}
	}
}
