/*
 * Controller for the current user's party. Each action (decline, skip time, collect award)
 * forwards to the current state only when that state has the matching type, and is ignored while
 * the module is locked. The user's own state classes are registered for the four party states. It
 * adds a TIME_SKIP signal and a TIME_IN_OUT signal, and canLoadSomeSlot checks the store against
 * the order.
 */
using Brirerix.items;
using org.osflash.signals;
using Brirerix.model.proxy;
using Brirerix.modules.modificator.mainMod;
using Brirerix.confs;
using Brirerix.modules.stateMachine;
using Brirerix.modules.party.states;
using Brirerix.modules.party.data;
using Mivotix.Di;

namespace Brirerix.modules.party.controller
{
	public class PartyControl_User : PartyControl_Base
	{

		[Inject]
		public ResourceProxy resource;

		////////////////////////////////////////////////
		
		public Signal<Brirerix.items.ItemPoint> TIME_SKIP = new Signal<Brirerix.items.ItemPoint>();
		
		public Signal TIME_IN_OUT = new Signal();

		////////////////////////////////////////////////
		
		protected override string _scriptKey
		{
			get
			{
				return "user_location";
			}
		}
		
		////////////////////////////////////////////////
		
		public virtual int leftTime()
		{
			// Remaining time comes from the current state's own leftTime.
			return (state_machine.currentState as PartyState).leftTime();
		}

		////////////////////////////////////////////////
		
		protected override void _initStateToStateMachine()
		{
			state_machine.registerState(PartyStates.UNDEFINED, new PartyState_Undefined(gid));
			state_machine.registerState(PartyStates.RESPAWN_1, new PartyState_Respawn(gid));
			state_machine.registerState(PartyStates.IN_ORDER, new PartyState_InOrder(gid));
			state_machine.registerState(PartyStates.IN_AWARD, new PartyState_InAward(gid));
		}

		////////////////////////////////////////////////

		public virtual void declineParty()
		{
			if (locked) return;
			var state = state_machine.currentState as PartyState_InOrder;
			if (state == null) return;
			state.declineParty();
		}

		////////////////////////////////////////////////
		
		public virtual void skipTime()
		{
			if (locked) return;
			var state = state_machine.currentState as PartyState_Respawn;
			if (state == null) return;
			state.skipTime();
		}
		
		/// <summary>
		/// Returns null outside the respawn state and, unlike the actions, is not gated by the
		/// lock.
		/// </summary>
		public virtual Brirerix.items.ItemPoint skipCost()
		{
			var state = state_machine.currentState as PartyState_Respawn;
			return state == null ? null : state.getSkipCost();
		}
		
		////////////////////////////////////////////////
		
		public virtual void collectAward()
		{
			if (locked) return;
			var state = state_machine.currentState as PartyState_InAward;
			if (state == null) return;
			state.collectAward();
		}
		
		/// <summary>
		/// True if any slot still in ORDER has an item the real store can cover; a missing order or
		/// slot list gives false.
		/// </summary>
		public virtual bool canLoadSomeSlot()
		{
			var slots = info.targetOrder?.slots;
			if (slots != null)
			{
				for (int i = 0; i < slots.Count; i++)
				{
					var slot = slots[i];
					if (slot?.state == Brirerix.modules.party.data.PartySlotStates.ORDER && resource.RealStore.check(slot.item)) return true;
				}
			}
			return false;
		}
		
		////////////////////////////////////////////////
		
		protected override void _destroy()
		{
			if (TIME_IN_OUT != null) TIME_IN_OUT.removeAll();
			base._destroy();
		}
		
	}
}
