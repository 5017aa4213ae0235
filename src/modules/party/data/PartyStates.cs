/*
 * Int party state codes used as state machine keys; byte 2 is remapped by PartyInfo.fromBuffer.
 */
using Glib;
using Glib.xml;

namespace Brirerix.modules.party.data
{
	
	public class PartyStates
	{

		public const int UNDEFINED = 0;
		public const int RESPAWN_1 = 1;
		public const int IN_ORDER = 3;
		public const int IN_AWARD = 4;
		
	}
	
}
