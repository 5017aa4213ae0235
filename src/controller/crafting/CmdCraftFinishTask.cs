/*
 * Finishes a craft's processing task and moves on to the next waiting one. The finished recipe is
 * completed and its slot marked `Complete`. With no waiting task, the craft returns to `WAIT` and
 * its timer is removed. Otherwise the next slot becomes `Process` and the craft's single timer is
 * reused for it, restamped to where the last task ended.
 */
using System;
using Mivotix.Di;
using Brirerix.net;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.net.bridge;
using Brirerix.controller.recipes;
using Glib.utils.commands;
using Brirerix.objects;
using Brirerix.model.box;
using Brirerix.model.proxy.timers;
using Brirerix.controller.timers;

namespace Brirerix.controller.crafting
{
	[Obsolete]
	public class CmdCraftFinishTask : Command {
		[Inject]
		public IServerTime ServerTime;
		[Inject]
		public RecipesProxy RecipesProxy;
		[Inject]
		public CraftSignals CraftSignals;
		[Inject]
		public CraftingCmds CraftingCmds;
		[Inject]
		public TimersProxy TimersProxy;
		[Inject]
		public TimersCmds TimersCmds;
		[Inject]
		public RecipesCmds RecipesCmds;


		private CraftObjectModel _craft;

		private CraftSlotModel _slot;

		private bool _asSkip;

		public CmdCraftFinishTask()
		{
		}

		public ICommand Init(CraftObjectModel craft, bool asSkip)
		{
			_asSkip = asSkip;
			_craft = craft;
			return this;
		}

		public override void execute()
		{
			base.execute();
			if (_craft == null)
				return;
			_slot = _craft.GetProccesTask();
			if (_slot == null)
				return;


			var recipeModel = RecipesProxy.GetRecipeModel(_slot.RecipeUid);
			// All tasks of a craft share the timer stored in `TimerUid`, so a missing timer is an
			// error and throws.
			var timer = TimersProxy.GetTimerModel(_craft.TimerUid);
			if (timer == null)
				throw new Exception("Timer is null! TimerUid=" + _craft.TimerUid);


			// A skip starts the next task now. Otherwise it starts when the last one should have
			// ended: a timer stamp of 1000 plus a recipe time of 60 gives 1060, however late this
			// runs.
			var totalTime = _asSkip ? ServerTime.CurrentTime : timer.Timestamp + RecipesProxy.GetRecipeInfo(recipeModel.RecipeId).Time;
			RecipesCmds.CompleteRecipe(_slot.RecipeUid);

			_slot.State = CraftSlotStates.Complete;
			CraftSignals.SLOT_STATE_CHANGED.dispatch(_craft, _slot);
			CraftSignals.SlotFinished.dispatch(_craft, _slot);
			

			var waitTask = _craft.GetFirstWaitTask();
			if (waitTask == null)
			{
				_craft.CraftState = CraftStates.WAIT;

				TimersCmds.RemoveTimer(_craft.TimerUid);
				// `TimerUid` is set to -1 after the timer is removed.
				_craft.TimerUid = -1;
				CraftSignals.FinishAllCraft.dispatch(_craft);
			}
			else
			{
				waitTask.State = CraftSlotStates.Process;
				// The timer is restamped before the recipe is bound and started, so the new task's
				// time counts from `totalTime`.
				TimersCmds.ActualTimerTimestamp(_craft.TimerUid, totalTime);
				RecipesCmds.SetTimer(waitTask.RecipeUid, _craft.TimerUid);
				RecipesCmds.StartRecipe(waitTask.RecipeUid);
				CraftSignals.SLOT_STATE_CHANGED.dispatch(_craft, waitTask);
				CraftingCmds.AddTimeHandler(_craft);
			}
		}

	}
}
