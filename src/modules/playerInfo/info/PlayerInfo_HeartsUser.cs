/*
 * Serves the heart count live from the real resource store instead of a buffer. init waits for the
 * clan module to be Ready, then marks the record loaded. After that it re-signals whenever a
 * processed resource item is hearts.
 */
using Brirerix.modules.clan;
using Brirerix.modules.resource;
using Brirerix.modules.storage.model;
using Brirerix.model.proxy;
using Brirerix.items;
using Brirerix.net;
using Brirerix.userData;
using org.osflash.signals;
using Mivotix.Di;
using System;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_HeartsUser : PlayerInfo_Hearts
	{
		[Inject]
		public ClansMng clans;
		[Inject]
		public ResourceProxy ResourceProxy;
		[Inject]
		public ResourceSignals resourceSignals;

		public PlayerInfo_HeartsUser(int gid) : base(gid)
		{
		}

		public override int hearts
		{
			get
			{
				return ResourceProxy.RealStore.GetCount(ResID.HEARTS, 0);
			}
			// Assignments are ignored, because the getter always reads the store.
			set
			{
			}
		}

		public virtual void init()
		{
			if (clans.ModuleState == ModuleStates.Ready)
			{
				_clansAlreadyAccessed();
			}
			else
			{
				clans.ReadySignal.addOnce(new Action(this._clansAlreadyAccessed));
			}
		}

		private void _clansAlreadyAccessed()
		{
			resourceSignals.PROCESS_ITEM.add(new Action<ItemPoint>(this._onEvent));
			_infoAdded();
		}

		private void _onEvent(ItemPoint item)
		{
			if (!ResID.isHearts(item))
			{
				return;
			}
			_updateInfo();
		}

		/// <summary>
		/// Like the clan record fed by ClansMng, reports itself as not updatable.
		/// </summary>
		public override bool isUpdatable()
		{
			return false;
		}
	}
}
