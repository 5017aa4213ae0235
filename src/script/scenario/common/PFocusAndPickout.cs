/*
 * Focuses on the object with a given uid in the current location, then highlights it until
 * PDelay(3) finishes or the object is clicked. A listener started alongside completes the whole
 * process at once if any UI root tagged "window" starts opening. Flags are hidden under this
 * process's Id. Destroy shows the flags again and destroys the listener.
 */
using Brirerix.controller.flags;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.locations;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
	public class PFocusAndPickout : AsyncProccess
	{
		[Inject]
		public ProccessBuilder b;

		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;

		[Inject]
		public ILocationModule LocationModule;

		[Inject]
		public GuiSignals GuiSignals;

		[Inject]
		public FlagsCmds FlagsCmds;

		private int _uid;
		private AsyncProccess _uiOpened;

		public PFocusAndPickout(int objUid)
		{
			_uid = objUid;
		}

		public override System.Collections.IEnumerator Execute()
		{
			var objMed = LocationModule.Current.GetMediator(_uid);
			// A missing or invalid object ends the coroutine without calling Complete.
			if (objMed == null || !objMed.HasValidObjectModel) yield break;

			yield return b.Build(new PUIAllWindowsClosed());

			_uiOpened = new PSgnListener<UIRootData>()
			{
				Sgn = GuiSignals.UIRootOpenStart,
				checkFunc = data => data.HasTag("window")
			};
			_uiOpened.CompleteSignal.addOnce(onUiOpened);
			// The listener is run separately rather than yielded, so it watches in parallel with
			// the focus and the pickout below.
			b.BuildAndRun(_uiOpened, true);

			FlagsCmds.Hide(Id);
			yield return b.Build(new PFocus(objMed.ObjectModel, true, true));
			var endProcess = new ParallelProccess();
			endProcess.Proccesses.Add("delay", new PDelay(3));
			// Only a click on this object's uid counts; clicks on other objects are ignored.
			endProcess.Proccesses.Add("click", new PSgnListener<BrirerixObjectMediator>
			{
				Sgn = BrirerixObjectSignals.OnClick,
				checkFunc = m => m.ObjectModel.Uid == objMed.ObjectModel.Uid
			});
			
			// false means the object is not added to the always-interactive filter, and move mode
			// is left unchanged.
			yield return b.Build(new PObjectPickout(objMed, endProcess, false));
			Complete("complete");
		}

		private void onUiOpened(AsyncProccess obj)
		{
			// Ends the process early when a window starts opening, at whatever step Execute has
			// reached.
			Complete("complete");
		}

		protected override void destroy()
		{
			FlagsCmds.Show(Id);
			if (_uiOpened != null)
			{
				_uiOpened.Destroy();
			}
			base.destroy();
		}
	}
}
