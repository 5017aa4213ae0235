/*
 * Sets a help label for a party slot. It does nothing when the slot is null or complete, when
 * labels are not ready or controller 1 is not accessed, or when a label with the same sign already
 * exists.
 */
using Glib.utils.commands;
using Brirerix.modules.labels;
using Brirerix.modules.party.data;
using Mivotix.Di;

namespace Brirerix.modules.party.com
{
	public class ComParty_SelLabelSlot : Command
	{
		[Inject]
		public LabelsMng					labels;
		public PartySlotInfo				slot;

		public override void execute()
		{
			base.execute();
			if (slot == null || slot.isComplete)
			{
				return;
			}
			if (!labels.IsReady || !labels.controllerIsAccessed(1))
			{
				return;
			}
			LabelParams label_data = LabelUtils.partySign(slot.index, slot.item);
			if (labels.hasLabel_bySign(label_data))
			{
				return;
			}
			labels.setHelpLabel(label_data);
		}
	}
}
