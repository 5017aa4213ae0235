/*
 * Public info for the local player, where level and lastAction come live from the levels proxy and
 * server time instead of a buffer. init waits once for the first resource delivery. Then it
 * subscribes to level-ups, so each one runs _updateInfo, and calls _infoAdded.
 */
using Brirerix.comps;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_PublicUser : PlayerInfo_Public
	{
		[Inject] public ResourceProxy resource;
		[Inject] public LevelsProxy levelsProxy;
		[Inject] public IServerTime servertime;
		[Inject] public SignalMng signals;
		[Inject] public ResourceSignals resourceSignals;

		public PlayerInfo_PublicUser(int gid) : base(gid)
		{
		}
		
		public override int lastAction
		{
			get { return servertime.CurrentTime; }
		}

		public override int level
		{
			get { return levelsProxy.Level; }
		}

		public virtual void init()
		{
			resourceSignals.RESOURCE_RECEIVED.addOnce(_resourceReceived);
		}

		private void _resourceReceived()
		{
			signals.LEVEL_UP.add(_onLevelUp);

			_infoAdded();
		}

		private void _onLevelUp(int level)
		{
			_updateInfo();
		}

		public override bool isUpdatable()
		{
			return false;
		}
	}
}
