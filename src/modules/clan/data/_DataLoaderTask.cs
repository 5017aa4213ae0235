using System;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// One pending load of a clan's data class; complete carries the data, or null on failure.
	/// </summary>
	public class _DataLoaderTask
	{
		public int clanId;
		public Type dataClass;
		public Signal<ClanData_Base> complete = new Signal<ClanData_Base>();
	}
}
