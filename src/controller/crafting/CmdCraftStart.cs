/*
 * Starts or resumes timed work on a craft's current slot. execute picks the first Process slot, or
 * falls back to the first Wait slot. Depending on craft and recipe state it then does nothing,
 * switches the slot to Process locally, or runs _start. _start locks the craft, reserves a timer
 * uid and sends the start request with a synchronizer handler. It then calls _started at once to
 * register the timer, set and start the recipe, update the slot and attach the time handler.
 */
using System;
using Glib.utils.commands;
using Brirerix.controller.recipes;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.timers;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.crafting
{
	
	[System.Obsolete]
	public class CmdCraftStart : Command
	{
		[Inject]
		public INetBridge_Craft Srv;
		
		[Inject]
		public IServerTime ServerTime;
		
		[Inject]
		public CraftingCmds CraftingCmds;
		
		[Inject]
		public CraftSignals CraftSignals;
		
		[Inject]
		public TimersCmds TimersCmds;
		
		[Inject]
		public RecipesProxy RecipesProxy;
		
		[Inject]
		public RecipesCmds RecipesCmds;
		
		[Inject]
		public ServerSynchronizer ServerSynchronizer;
		
		[Inject]
		public TimersUidProxy TimersUidProxy;
		
		private CraftObjectModel _craft;
		private CraftSlotModel _slot;

		public CmdCraftStart()
		{
		}

		public new ICommand Init(CraftObjectModel craftObjectModel)
		{
			_craft = craftObjectModel;
			return this;
		}

		public override void execute()
		{
			base.execute();
			if (_craft == null)
			{
				return;
			}
			_slot = _craft.GetFirstSlotByState(CraftSlotStates.Process);
			if (_slot == null)
			{
				_slot = _craft.GetFirstSlotByState(CraftSlotStates.Wait);
			}
			if (_slot == null)
			{
				return;
			}
			RecipeModel recipeModel = RecipesProxy.GetRecipeModel(_slot.RecipeUid);
			// Decision table: a WORK craft whose Process slot has a recipe not in None needs
			// nothing. A craft not in WORK, or a recipe in None, starts fresh. The remaining case,
			// a WORK craft whose slot is Wait, only switches the slot to Process and attaches the
			// time handler.
			if (_craft.CraftState == CraftStates.WORK && _slot.State == CraftSlotStates.Process && recipeModel.State != recipes.RecipeStates.None)
			{
				return;
			}
			if (_craft.CraftState != CraftStates.WORK || recipeModel.State == recipes.RecipeStates.None)
			{
				_start();
			}
			else
			{
				_changeSlotState();
				_addTimehandler();
			}
		}

		private void _addTimehandler()
		{
			CraftingCmds.AddTimeHandler(_craft);
		}

		private void _changeSlotState()
		{
			// The signal fires only on an actual state change, so calling this for a slot already
			// in Process emits nothing.
			if (_slot.State != CraftSlotStates.Process)
			{
				_slot.State = CraftSlotStates.Process;
				CraftSignals.SLOT_STATE_CHANGED.dispatch(_craft, _slot);
			}
		}

		private void _start()
		{
			_craft.Lock("start");
			// The timer uid is reserved before the request so the synchronizer and _started
			// receive the same value.
			int num = TimersUidProxy.NextUidInc();
			Srv.Start(_craft.Uid).addOnce(ServerSynchronizer.SynchCraftStart(_craft.Uid, num));
			_started(num);
		}

		private void _started(int timerUid)
		{
			// Releases the "start" lock taken in _start; the keys must match.
			_craft.Unlock("start");
			_craft.TimerUid = timerUid;
			_craft.CraftState = CraftStates.WORK;
			// The new timer is registered at the current server time.
			TimersCmds.AddTimer(timerUid, ServerTime.CurrentTime);
			RecipesCmds.SetTimer(_slot.RecipeUid, _craft.TimerUid);
			RecipesCmds.StartRecipe(_slot.RecipeUid);
			_changeSlotState();
			_addTimehandler();
			CraftSignals.StartCraft.dispatch(_craft);
		}
	}
}
