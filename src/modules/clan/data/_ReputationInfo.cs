
/*
 * Holds a place number and a float percent; nothing else is stored.
 */
namespace Brirerix.modules.clan.data
{
	public class _ReputationInfo
	{

		public int place;

		public float percent;

		public _ReputationInfo()
		{
		}
	}
}
