/*
 * Int slot state codes; 0 is also the default state of slots read without one.
 */
using Glib;
using Glib.xml;

namespace Brirerix.modules.party.data
{
	
	public class PartySlotStates
	{

		public const int ORDER = 0;
		public const int COMPLETE = 10;
			
	}
	
}
