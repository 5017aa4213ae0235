/*
 * Turns a slot type code into a slot model through the shared inst instance.
 */
using Brirerix.confs.market;

namespace Brirerix.modules.market.slots
{
	public class Slot_Fct
	{
		public static Slot_Fct inst = new Slot_Fct();
		public Slot_Fct ()
		{
		}

		public virtual Slot_Base getModel(int id, int type)
		{
			switch(type)
			{
			case MarketSlotTypes.SIMPLE:
				return new Slot_Base(id, type);
			case MarketSlotTypes.PAY:
				return new Slot_Pay(id, type);
			}
			// An unknown type code returns null, so callers must check the result.
			return null;
		}
	}
}
