/*
 * Gives read access to rep data: dictionaries of upgrades, groups and items keyed by int, a single
 * house, and lookups by id.
 */
using System.Collections.Generic;
using Brirerix.confs.info_mng;
using Brirerix.modules.rep.data;

namespace Brirerix.modules.rep
{
	public interface IRepInfoManager : IModuleInfoManager
	{
		Dictionary<int, RepUpgrade> upgrades { get; }

		RepHouse house { get; }

		Dictionary<int, RepGroup> groups { get; }

		Dictionary<int, RepItem> items { get; }

		RepUpgrade get_upgrade(int id);

		RepItem get_item(int id);
	}
}
