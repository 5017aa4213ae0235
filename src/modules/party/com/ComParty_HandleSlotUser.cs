/*
 * Loads a slot in the user's own party by sending SlotComplete with the slot index. On success,
 * the slot completes with awards derived from the slot item, and when every slot is done the party
 * is completed through the current state, which is cast to PartyState_InOrder. A slot is refused
 * when its party label, looked up by the sign built from the slot index and item, has already been
 * helped.
 */
using Brirerix.modules.party.data;
using Brirerix.modules.labels;
using Brirerix.modules.labels.data;
using Brirerix.net.bridge;
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.model.provider;
using Brirerix.items;
using Brirerix.modules.party.states;

namespace Brirerix.modules.party.com
{
	public class ComParty_HandleSlotUser : ComParty_HandleSlotBase
	{
		[Inject]
		public LabelsMng						labels;
		[Inject]
		public INetBridge_Party					srv;
		[Inject]
		public ItemAwardUtils					item_awards_mng;

		protected override void _initParams()
		{
			_partyControl = party.user_party;
			_item = slot.item;
		}
		protected override void _loadSlot()
		{
			srv.SlotComplete(slot.index).addOnce(_complete);
		}
		private void _complete(bool success)
		{
			if (!in_proccess)
			{
				return;
			}
			if (success)
			{
				_slotComplete(true, item_awards_mng.getAwards_byItem(slot.item));
				if (party.user_party.info.isAllSlotsCompleted())
				{
					((PartyState_InOrder)party.user_party.state_machine.currentState).completeParty();
				}
			}
			else
			{
				_slotComplete(false, null);
			}
		}

		protected override bool _checkSlot_toLoad()
		{
			bool base_answer = base._checkSlot_toLoad();
			if (!base_answer)
			{
				return false;
			}
			LabelStateInfo_Party label = labels.getLabel_bySign(LabelUtils.partySign(slot.index, slot.item)) as LabelStateInfo_Party;
			// Having no label at all still allows loading.
			if (label != null && label.isHelped)
			{
				return false;
			}
			return true;
		}
	}
}
