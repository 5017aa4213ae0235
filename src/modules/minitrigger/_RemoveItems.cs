/*
 * Reads an item list and removes each item from the real store, never asking for more than is
 * held.
 */
using System.Collections.Generic;

using Mivotix.Di;

using Brirerix.model.proxy;
	
using Brirerix.items;
using Brirerix.modules.resource;

namespace Brirerix.modules.minitrigger
{
	public class _RemoveItems : _BaseMTScript
	{
		private List<ItemPoint> _items;
		[Inject] public ResourceProxy resource;
		[Inject] public IResourceCmds ResourceCmds;

		public _RemoveItems()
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
			int cnt = _items.Count;
			for (int i = 0; i < cnt; i++)
			{
				ItemPoint item = _items[i];
				int c = resource.RealStore.GetCount(item);
				// A negative count, or one above the held amount, is replaced by a clone holding
				// the held count, which leaves the read list unchanged: asking for 10 with 4 held
				// removes 4.
				if(item.count < 0 || c < item.count)
				{
					ItemPoint newItem = item.cloneItem();
					newItem.count = c;
					ResourceCmds.Process(newItem, true, true);
				}
				else
				{
					ResourceCmds.Process(item, true, true);
				}
				
			}
			
		}
	}
}
