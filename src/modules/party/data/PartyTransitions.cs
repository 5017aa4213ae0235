/*
 * String constants naming party transitions, two TIME_ ones and five about orders and awards; each
 * value is the same text as its constant name.
 */
using Glib;
using Glib.xml;

namespace Brirerix.modules.party.data
{
	
	public class PartyTransitions
	{

		public const string TIME_COMPLETE = "TIME_COMPLETE";
		public const string TIME_SKIP = "TIME_SKIP";
		
		public const string ORDER_TIME_COMPLETE = "ORDER_TIME_COMPLETE";
		public const string ORDER_COMPLETE = "ORDER_COMPLETE";
		public const string ORDER_DECLINE = "ORDER_DECLINE";
		public const string GET_ORDERS = "GET_ORDERS";
		public const string COLLECT_AWARD = "COLLECT_AWARD";
		
	}
	
}
