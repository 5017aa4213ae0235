/*
 * Second step of starting a craft. It switches the gnome to its working pose unless it is already
 * working. It then fills the current-recipe panel with the model's recipe id and start timestamp
 * and plays the panel's "Open" animation, completing when that ends. reset cancels the animation
 * if it is still running.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using cmds = Brirerix.gui.controls.cmds;
	using UIAnimTask = Brirerix.gui.core.animations.UIAnimTask;

	internal class TransitionStartCraftPhase1 : TaskTransitionSerialCraft
	{
		private const string CurrentRecipeAnim = "Open";
		private const string CurrentRecipeTrigger = "Open";

		public cmds.UICmds UICmds;

		private UISerialCraftCurrentRecipe _currentRecipe;
		private UIAnimTask _currentRecipeTask;

		public TransitionStartCraftPhase1 () 
		{
			_findingGroups = new int[]{1,5};
			_settingGroups = new int[]{1,4};
		}

		protected override void start()
		{
			   if(!_window.Gnom.IsWorking)
			   {
				   _window.Gnom.ToWork ();
			   }
			   _currentRecipe = _window.CurrentRecipe;
			   _currentRecipeTask = new UIAnimTask ()
					{
						AnimName = CurrentRecipeAnim,
						TriggerName = CurrentRecipeTrigger,
						Target = _currentRecipe,
						CompleteClb = OnCurrentRecipeAnimComplete
					};

				// Existing panel data is updated in place, and a new object is made only when none
				// is set. The data is assigned before the animation plays, so the panel opens
				// already showing the recipe.
				UISerialCraftCurrentRecipeData d = _currentRecipe.Data != null ? _currentRecipe.Data : new UISerialCraftCurrentRecipeData();
				d.RecipeId = _objectModel.CurrentRecipe;
				d.Timestamp = _objectModel.Timestamp;
				_currentRecipe.Data = d;

				UICmds.PlayAnim (_currentRecipeTask);
		}

		private void OnCurrentRecipeAnimComplete ()
		{
			_currentRecipeTask = null;
			Complete ();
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
