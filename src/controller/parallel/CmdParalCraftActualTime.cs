using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.recipes;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.parallel
{
	/// <summary>
	/// Asks the server for the time left on a working slot whose local timer ran out: at 0 the slot
	/// is done, otherwise its start is moved so that the server's time is left.
	/// </summary>
	public class CmdParalCraftActualTime : ICommand
	{
		[Inject] public INetBridge_ParalCraft Srv;
		[Inject] public RecipesProxy RecipesProxy;
		[Inject] public ParalCraftSignals CraftSignals;
		[Inject] public IServerTime ServerTime;

		private ParalCraftObjectModel _craft;
		private int _slotIndex;
		private ParalCraftSlotModel _slot;

		public ICommand Init(ParalCraftObjectModel craft, int slotIndex)
		{
			_craft = craft;
			_slotIndex = slotIndex;
			return this;
		}

		public void execute()
		{
			if (_craft == null || _craft.IsDestroyed) return;
			_slot = _craft.OpenSlots?.Get(_slotIndex);
			if (_slot == null || _slot.State != ParalCraftSlotState.PROCESS) return;
			Srv.ActualTime(_craft.Uid, _slotIndex).addOnce(onTime);
		}

		private void onTime(int time)
		{
			if (_craft.IsDestroyed || _slot.State != ParalCraftSlotState.PROCESS) return;
			if (time <= 0)
			{
				_slot.State = ParalCraftSlotState.COMPLETE;
				CraftSignals.SlotStateChanged.dispatch(_craft, _slot);
				return;
			}
			RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(_slot.RecipeId);
			_slot.StartTimestamp = ServerTime.CurrentTime - recipeInfo.Time + time;
			CraftSignals.SlotTimeOffset.dispatch(_craft, _slot);
		}
	}
}
