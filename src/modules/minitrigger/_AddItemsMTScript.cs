/*
 * Reads an item list from a trigger record and, on handle, passes the formatted items to
 * ResourceCmds.Process with a first flag of false, unlike the removal scripts, which pass true.
 */
using System.Collections.Generic;

using Mivotix.Di;

using Brirerix.model.proxy;

using Brirerix.items;
using Brirerix.modules.resource;

namespace Brirerix.modules.minitrigger
{
	public class _AddItemsMTScript : _BaseMTScript
	{
		[Inject] public ResourceProxy resource;
		[Inject] public IResourceCmds ResourceCmds;

		private List<ItemPoint> _items;

		public _AddItemsMTScript()
		{
		}

		public override void readBuffer(ByteArray buffer)
		{
			base.readBuffer(buffer);
			_items = ItemUtils.fromBufferToList(buffer.ReadByte(), buffer);
		}

		public override void handle()
		{
			base.handle();
			List<ItemPoint> items = ItemUtils.formatItems(_items, true);
			ResourceCmds.Process(items, false, true);
		}
	}
}
