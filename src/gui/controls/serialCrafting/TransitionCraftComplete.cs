/*
 * Closes the current-recipe panel after a craft finishes. start plays the "Close" animation on the
 * window's current recipe. When it ends, the callback clears the panel's data, puts the gnome in
 * its waiting pose if no further craft can start, and reports completion. reset cancels an
 * animation that is still playing, using its uid.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using UIAnimTask = Brirerix.gui.core.animations.UIAnimTask;
	using cmds = Brirerix.gui.controls.cmds;

	internal class TransitionCraftComplete : TaskTransitionSerialCraft
	{
		private const string CurrentAnimName = "Close";
		private const string CurrentTriggerName = "Close";

		public int RecipeId;
		public int ProductId;
		public cmds.UICmds UICmds;

		private UISerialCraftCurrentRecipe _currentRecipe;
		private UIAnimTask _currentRecipeTask;

		public TransitionCraftComplete()
		{
			_findingGroups = new int[]{1,6};
			_settingGroups = new int[]{1,6};
		}

		protected override void start()
		{
			_currentRecipe = _window.CurrentRecipe;
			_currentRecipeTask = new UIAnimTask ()
			{
				AnimName = CurrentAnimName,
				TriggerName = CurrentTriggerName,
				Target = _currentRecipe,
				CompleteClb = OnCurrentRecipeAnimComplete
			};
			UICmds.PlayAnim(_currentRecipeTask);
		}

		private void OnCurrentRecipeAnimComplete()
		{
			_currentRecipeTask = null;
			_currentRecipe.Data = null;
			// Waiting starts when the store is full or the queue is empty. For example, capacity 4
			// with 4 stored, or 2 stored with nothing waiting, both go here; otherwise the gnome
			// keeps working.
			if ( _objectModel.Store.Count >= _objectModel.StoreCapacity || _objectModel.Waiting.Count == 0)
			{
				_window.Gnom.ToWait();
                _window.ShowSlot();
				_window.UpdateVisibleStoreText();
			}
			
			Complete();
		}

		protected override void reset ()
		{
			_currentRecipe = null;
			if(_currentRecipeTask != null)
			{
				string uid = _currentRecipeTask.Uid;
				_currentRecipeTask = null;
				UICmds.ResetAnim (uid);
			}
		}
	}

}
