/*
 * Removes every object of the listed type ids: held counts are taken out of the store, purgatory
 * entries are dropped, and placed objects are removed from the current location, which is not
 * checked for being the user's own.
 */
using System.Collections.Generic;

using Mivotix.Di;

using Brirerix.model.proxy;
using Brirerix.model.provider;

using Brirerix.confs;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.locations.cmds;
using Brirerix.modules.purgatory;
using Brirerix.modules.resource;
using Brirerix.objects;

namespace Brirerix.modules.minitrigger
{
	public class _DeleteAllObjMTScript : _BaseMTScript
	{
		[Inject] public ILocationModule locations;
		[Inject] public ILocationCmds LocationCmds;
		[Inject] public ResourceProxy resource;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IItemInfoProvider ItemInfoProvider;
		[Inject] public Purgatory purgatory;
		
		/// <summary>
		/// The list is cleared at the start of each packet, so ids do not gather across calls on
		/// the reused instance.
		/// </summary>
		private List<int> _strIds = new List<int>();

		public _DeleteAllObjMTScript()
		{
		}

		public override void readBuffer(ByteArray buffer)
		{
			base.readBuffer(buffer);
			_strIds.Clear();
			// Direct ids are added as read, so a repeated id appears twice.
			int c = buffer.ReadByte();
			while (c > 0)
			{
				_strIds.Add(buffer.ReadShort());
				c--;
			}
			
			// Group ids expand to their game-object ids, and unknown groups are skipped; only ids
			// not yet listed are added, so direct id 5 plus group members 5 and 7 give 5,7.
			c = buffer.ReadByte();
			while (c > 0)
			{
				int id = buffer.ReadShort();
				GroupInfo ginfo = ItemInfoProvider.getGroup(id);
				if(ginfo != null)
				{
					List<int> glist = ginfo.toGameObjectList();
					foreach (int ssid in glist)
					{
						if(_strIds.IndexOf(ssid) == -1)
							_strIds.Add(ssid);
					}
				}
					
				c--;
			}
		}

		public override void handle()
		{
			base.handle();
			foreach (int id in _strIds)
			{
				// Only a positive held count triggers a removal through ResourceCmds.
				int v = resource.RealStore.GetCount(id, 1);
				if (v > 0)
				{
					ResourceCmds.Process(ItemUtils.Struct(id, v), true, true);
				}
				purgatory.removeObj(id);
				List<BrirerixObjectModel> objs = locations.Current.GetObjectsById(id);
				foreach (BrirerixObjectModel model in objs)
				{
					LocationCmds.RemoveObject(model);
				}
			}
		}
	}
}
