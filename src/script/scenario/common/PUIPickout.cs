/*
 * Highlights a UI element by its key and completes when a supplied process does. The constructor
 * sets the mode: a click on one element, a drag from the element to a scene object, or a drag from
 * the element to another UI element. Execute makes the source key interactive, builds PickoutData
 * with optional start and end bounds plus the asset name, then shows it and waits. Destroy hides
 * the pickout and removes the source key's interactivity.
 */
using System.Collections;
using Brirerix.controller.pickout;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
	public class PUIPickout : AsyncProccess
	{
		[Inject]
		public ProccessBuilder b;

		[Inject]
		public PickoutCmds PickoutCmds;

		[Inject]
		public UIInteractiveSystem UIInteractive;

		[Inject]
		public KeyObjectProvider KeyObjectProvider;

		[Inject]
		public IInjector Injector;

		private string _uiKey;
		private AsyncProccess _process;
		private BrirerixObjectMediator _targetObj;
		private string _targetUi;
		private string _pickoutAsset;

		public PUIPickout(string uiKey, AsyncProccess process, string pickoutAsset = "PickoutClick")
		{
			_uiKey = uiKey;
			_process = process;
			_pickoutAsset = pickoutAsset;
		}

		public PUIPickout(string fromUiKey, BrirerixObjectMediator toObj, AsyncProccess process, string pickoutAsset = "PickoutDND")
		{
			_uiKey = fromUiKey;
			_targetObj = toObj;
			_process = process;
			_pickoutAsset = pickoutAsset;
		}

		public PUIPickout(string fromUiKey, string toUiKey, AsyncProccess process, string pickoutAsset = "PickoutDND")
		{
			_uiKey = fromUiKey;
			_targetUi = toUiKey;
			_process = process;
			_pickoutAsset = pickoutAsset;
		}

		public override IEnumerator Execute()
		{
			// The source element is made interactive before its object is looked up and
			// highlighted.
			yield return b.Build(new UIChangeInteractiveByLink(true, _uiKey));
			var uiObject = UIUtils.GetGameObject(KeyObjectProvider.GetObject(_uiKey));
			PickoutData pickoutData = new PickoutData();
			// A target object takes precedence over a target UI key. With neither set, the element
			// itself is the only target.
			if (_targetObj != null)
			{
				pickoutData.StartTarget = UiBoundsTarget.Build(uiObject, Injector);
				pickoutData.Target = BrirerixObjectBoundsTarget.Build(_targetObj, Injector);
			}
			else if (_targetUi != null)
			{
				// Waits until the target UI key is registered, because its object is looked up
				// right after.
				yield return b.Build(new PUIRegistered(_targetUi));
				var targetUiMediator = UIUtils.GetGameObject(KeyObjectProvider.GetObject(_targetUi));
				pickoutData.StartTarget = UiBoundsTarget.Build(uiObject, Injector);
				pickoutData.Target = UiBoundsTarget.Build(targetUiMediator, Injector);
			}
			else
			{
				// In click mode there is no StartTarget, only the element's own bounds.
				pickoutData.Target = UiBoundsTarget.Build(uiObject, Injector);
			}
			pickoutData.AssetName = _pickoutAsset;
			PickoutCmds.ShowPickout(pickoutData);
			yield return b.Build(_process);
			Complete("complete");
		}

		protected override void destroy()
		{
			if (PickoutCmds != null)
			{
				PickoutCmds.HidePickout();
			}
			if (UIInteractive != null)
			{
				// Only the source key is removed; this process never changed the target UI key's
				// interactivity.
				UIInteractive.RemoveInteractive(_uiKey);
			}

			base.destroy();
		}
	}
}
