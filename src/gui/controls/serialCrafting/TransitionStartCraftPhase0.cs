/*
 * First step of starting a craft. start refreshes the store text and plays "CellAwaitToProcess" on
 * the normal state of the first waiting slot. When that ends, it marks the slot's data Unvisible
 * and completes. With no waiting slot it completes at once. reset cancels an animation that is
 * still playing.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using cmds = Brirerix.gui.controls.cmds;
	using UIAnimTask = Brirerix.gui.core.animations.UIAnimTask;

	internal class TransitionStartCraftPhase0 : TaskTransitionSerialCraft
	{
		private const string FirstSlotAnim = "CellAwaitToProcess";
		private const string FirstSlotTrigger = "CellAwaitToProcess";

		public cmds.UICmds UICmds;

		private UISerialCraftWaitRenderer _firstSlot;
		private UIAnimTask _firstSlotTask;

		public TransitionStartCraftPhase0 () 
		{
			_findingGroups = new int[]{0,4,6};
			_settingGroups = new int[]{0,4,5};
		}

		protected override void start()
		{
			_window.UpdateVisibleStoreText();
			_firstSlot = GetFirstSlot ();
			if (_firstSlot != null)
			{
				_firstSlotTask = new UIAnimTask ()
				{
					AnimName = FirstSlotAnim,
					TriggerName = FirstSlotTrigger,
					Target = _firstSlot.NormalState,
					CompleteClb = OnFirstSlotAnimComplete
				};
				UICmds.PlayAnim (_firstSlotTask);
			}
			else
			{
				Complete ();
			}
		}

		private void OnFirstSlotAnimComplete ()
		{
			// The state is changed in place on the slot's existing data object, and that object is
			// then assigned back through the Data property.
			if (_firstSlot.Data != null)
				_firstSlot.Data.State = UISerialCraftWaitData.States.Unvisible;
			
			_firstSlot.Data = _firstSlot.Data;
			
			_firstSlotTask = null;
			Complete ();
		}

		private UISerialCraftWaitRenderer GetFirstSlot ()
		{
			// Only slot 0 is animated here; TransitionStartCraftPhase2 handles the slots from
			// index 1 on.
			if (_window.Wait.Data.Count > 0)
			{
				var mediator = _window.Wait.GetMediator (0);
				return mediator as UISerialCraftWaitRenderer;
			}
			return null;
		}

		protected override void reset ()
		{
			if(_firstSlotTask != null)
			{
				string uid = _firstSlotTask.Uid;
				_firstSlotTask = null;
				UICmds.ResetAnim (uid);
			}
			_firstSlot = null;
		}
	}

}
