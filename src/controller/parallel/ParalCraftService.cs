/*
 * Keeps one countdown timer in the global timer for each parallel-craft slot in state 1, and runs
 * the ActualTime command when that timer ends. Activate assigns group indexes to all
 * parallel-craft objects, opens their default slots, starts timers for running slots, and then
 * subscribes to object and slot signals; Destroy stops every timer and unsubscribes. The
 * dictionary and the global timer must stay in step, so timers are only added or removed through
 * validateSlot and removeSlotHandler.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.confs;
using Brirerix.locations;
using Brirerix.model.proxy;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.recipes;
using Brirerix.net;
using Brirerix.objects;
using Brirerix.userData;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.controller.parallel
{
	public class ParalCraftService
	{
		[Inject] public ParalCraftCmds ParalCraftCmds;
		[Inject] public RecipesProxy RecipesProxy;
		[Inject] public IServerTime ServerTime;
		[Inject] public BrirerixObjectSignals ObjectSignals;
		[Inject] public ParalCraftSignals CraftSignals;
		[Inject] public LocationsProxy LocationsProxy;
		[Inject] public UserProxy UserProxy;
		[Inject] public GlobalTimerControl time;
		[Inject] public ParalCraftProxy ParalCraftProxy;

		/// <summary>
		/// One timer per slot model; the key is the model itself, so a slot never has two timers.
		/// </summary>
		private Dictionary<ParalCraftSlotModel, TimeProps> _timeProps = new Dictionary<ParalCraftSlotModel, TimeProps>();

		public void Activate()
		{
			// This runs before the signals are subscribed, so the SlotStateChanged dispatches it
			// causes do not come back into this service.
			validateAllHandlers();
			ObjectSignals.OnAdded.add(onObjectAdded);
			ObjectSignals.OnRemoved.add(onObjectRemoved);
			CraftSignals.SlotStateChanged.add(onSlotStateChanged);
			CraftSignals.SlotTimeOffset.add(onTimeOffset);
		}

		public void Destroy()
		{
			removeAllHandlers();
			
			ObjectSignals.OnAdded.remove(onObjectAdded);
			ObjectSignals.OnRemoved.remove(onObjectRemoved);
			CraftSignals.SlotStateChanged.remove(onSlotStateChanged);
			CraftSignals.SlotTimeOffset.remove(onTimeOffset);
		}

		private void onSlotStateChanged(ParalCraftObjectModel craft, ParalCraftSlotModel slotModel)
		{
			validateSlot(craft, slotModel);
		}

		private void onObjectRemoved(BrirerixObjectModel brirerixObjectModel)
		{
			// Objects of other types are ignored.
			if (!(brirerixObjectModel is ParalCraftObjectModel craft))
				return;
			
			// Group indexes depend on the full set of parallel-craft objects, so they are worked
			// out again whenever one is added or removed.
			caclulateAllIndexes();
			
			removeObjectHandler(craft);
		}

		private void onObjectAdded(BrirerixObjectModel brirerixObjectModel)
		{
			if (!(brirerixObjectModel is ParalCraftObjectModel craft))
				return;
			
			caclulateAllIndexes();
			
			validateObjectHandler(craft);
		}

		private void onTimeOffset(ParalCraftObjectModel craft, ParalCraftSlotModel slotModel)
		{
			validateSlot(craft, slotModel);
		}

		private void removeAllHandlers()
		{
			foreach (TimeProps props in _timeProps.Values)
			{
				// Every stored timer is taken out of the global timer before the dictionary is
				// cleared, so no callback can fire after Destroy.
				time.Remove(props);
			}
			
			_timeProps.Clear();
		}

		private void validateAllHandlers()
		{
			caclulateAllIndexes();
			
			// Null means the user has no parallel-craft objects, and then there is nothing to set
			// up.
			List<BrirerixObjectModel> list = LocationsProxy.GetObjectsByType(UserProxy.Gid, ModuleId.PARAL_CRAFT.key);
			if (list == null)
				return;

			foreach (BrirerixObjectModel brirerixObjectModel in list)
			{
				// A non-parallel-craft object becomes null here, and validateObjectHandler ignores
				// null.
				ParalCraftObjectModel craft = brirerixObjectModel as ParalCraftObjectModel;
				validateObjectHandler(craft);
			}
		}

		private void removeObjectHandler(ParalCraftObjectModel craft)
		{
			if (craft == null)
				return;

			// Only open slots are checked, because timers are only created for open slots.
			foreach (ParalCraftSlotModel slotModel in craft.OpenSlots.Values)
			{
				removeSlotHandler(slotModel);
			}
		}

		private void validateObjectHandler(ParalCraftObjectModel craft)
		{
			if (craft == null)
				return;
			
			ParalCraftSlotGroupInfo groupInfo = ParalCraftProxy.GetSlotsGroupInfo(craft);
			
			// Slot positions in the group info match slot indexes, so info i decides whether slot
			// i must be open by default.
			for (int i = 0; i < groupInfo.Slots.Count; i++)
			{
				ParalCraftSlotInfo info = groupInfo.Slots[i];
				if (info.IsDefault && !craft.IsSlotOpen(i))
				{
					craft.AddSlotToOpened(i);
					ParalCraftSlotModel model = craft.OpenSlots.Get(i);
					CraftSignals.SlotAdded.dispatch(craft, model);
					// Once subscribed, this dispatch also reaches onSlotStateChanged; validateSlot
					// can safely run again, so the loop below repeats the check without harm.
					CraftSignals.SlotStateChanged.dispatch(craft, model);
				}
			}

			foreach (ParalCraftSlotModel slotModel in craft.OpenSlots.Values)
			{
				validateSlot(craft, slotModel);
			}
		}

		private void validateSlot(ParalCraftObjectModel craft, ParalCraftSlotModel slotModel)
		{
			// A running slot gets a fresh timer from its current remaining time; any other state drops
			// its timer, so repeated calls are harmless.
			if (slotModel.State == 1)
			{
				removeSlotHandler(slotModel);
				RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(slotModel.RecipeId);
				TimeProps props = new TimeProps<ParalCraftObjectModel, ParalCraftSlotModel>
				{
					Callback = proccessComplete,
					V1 = craft,
					V2 = slotModel,
					LeftSeconds = recipeInfo.GetTimeRemain(slotModel.StartTimestamp, ServerTime.CurrentTime)
				};
				// The earlier removeSlotHandler call has already taken out any previous timer, so
				// overwriting the entry does not leave an orphaned timer running.
				_timeProps[slotModel] = props;
				time.Add(props);
			}
			else
			{
				removeSlotHandler(slotModel);
			}
		}

		private void removeSlotHandler(ParalCraftSlotModel slotModel)
		{
			TimeProps timeProps = _timeProps.Get(slotModel);
			// A null result means the slot has no stored timer, so there is nothing to remove.
			if (timeProps == null)
				return;

			_timeProps.Remove(slotModel);
			time.Remove(timeProps);
		}

		private void proccessComplete(ParalCraftObjectModel craft, ParalCraftSlotModel slotModel)
		{
			// The finished timer is dropped before the command runs, so a new validateSlot for the
			// slot starts from a clean state.
			removeSlotHandler(slotModel);
			ParalCraftCmds.ActualTime(craft, slotModel.Index);
		}

		private void caclulateAllIndexes()
		{
			List<BrirerixObjectModel> objectsByType = LocationsProxy.GetObjectsByType(UserProxy.Gid, ModuleId.PARAL_CRAFT.key);
			if (objectsByType == null)
				return;
			
			List<ParalCraftObjectModel> list = new List<ParalCraftObjectModel>();
			foreach (BrirerixObjectModel brirerixObjectModel in objectsByType)
			{
				if (brirerixObjectModel is ParalCraftObjectModel model)
					list.Add(model);
			}

			// Sorted by Uid ascending, so indexes stay stable however the location lists them:
			// Uids 42, 7 and 19 get indexes 2, 0 and 1.
			list.Sort(sorter);

			for (int i = 0; i < list.Count; i++)
			{
				list[i].SlotsGroupIndex = i;
			}
		}

		private int sorter(BrirerixObjectModel x, BrirerixObjectModel y)
		{
			return x.Uid - y.Uid;
		}
	}
}
