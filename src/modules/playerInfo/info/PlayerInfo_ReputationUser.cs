/*
 * Reputation for the local player, taken from the resource store instead of the server. After the
 * first resource delivery it reads the stored count. After that, each processed item that
 * ResID.isRepa accepts causes the count to be read again. The reputation setter fires _updateInfo
 * only when the number changes.
 */
using Brirerix.comps;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.modules.storage.model;
using Mivotix.Di;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_ReputationUser : PlayerInfo_Reputation
	{
		[Inject] public SignalMng signals;
		[Inject] public ResourceSignals resourceSignals;
		[Inject] public Brirerix.model.proxy.ResourceProxy ResourceProxy;

		public PlayerInfo_ReputationUser(int gid) : base(gid)
		{
		}

		public virtual void init()
		{
			resourceSignals.RESOURCE_RECEIVED.addOnce(_resourceReceived);
		}

		private void _resourceReceived()
		{
			reputation = ResourceProxy.RealStore.GetCount(22, 0);

			resourceSignals.PROCESS_ITEM.add( _onEvent );

			_infoAdded();
		}

		private void _onEvent(ItemPoint item)
		{
			if (ResID.isRepa(item) == false )
				return;

			reputation = ResourceProxy.RealStore.GetCount(item);
		}

		public override bool isUpdatable()
		{
			return false;
		}
	}
}
