/*
 * Two item lists describing an exchange: what is paid (cost) and what is received (award).
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.modules.events.data
{
	public class EventExchangeModel
	{
        public List<ItemPoint> cost;
        public List<ItemPoint> award;

        public EventExchangeModel()
		{
		}
	}
}
