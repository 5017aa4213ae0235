/*
 * Resolves the actual zone and runs CmdMetaBot_FindBotInfo synchronously to choose a bot. It then
 * asks the server for that bot's handler state. The reply gets the chosen bot and zone attached
 * before the command completes. _initTestInfo builds a comparable state locally from the first
 * accepted award config.
 */
using Glib.utils.commands;
using Brirerix.net.bridge;
using Brirerix.net;
using Mivotix.Di;
using Brirerix.modules.metaBots.data;
using Brirerix.items;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_GetHandlerStateInfo : AsyncCommand
	{
		[Inject]
		public INetBridge_MetaBots srv;
		[Inject]
		public IServerTime serverTime;
		[Inject]
		public IInjector injector;
		public MetaBotModuleModel info;
		public MetaBotStateInfo stateInfo;
		public MetaBotHandlerStateInfo handlerStateInfo;
		public MetaBotInfo botInfo;
		public MetaBotZoneInfo zone;
		public CmdMetaBot_GetHandlerStateInfo ()
		{
		}

		public override void execute ()
		{
			base.execute ();
			zone = info.getActualZone();
			// Taken from the injector so the finder's injected options are filled in.
			CmdMetaBot_FindBotInfo find = injector.GetInstance(typeof(CmdMetaBot_FindBotInfo)) as CmdMetaBot_FindBotInfo;
			find.info = info;
			find.zone = zone;
			find.stateInfo = stateInfo;
			find.execute();
			botInfo = find.botInfo;
			// addOnce means only the first reply for this request is handled.
			srv.Get(botInfo.gameObject)
				.addOnce(_getted);
		}
		
		private MetaBotHandlerStateInfo _initTestInfo ()
		{
			MetaBotHandlerStateInfo result = new MetaBotHandlerStateInfo ();
			
			MetaBotAwardsInfo awardInfo = null;
			// Uses the first accepted award config. Later accepted ones are not considered.
			foreach (MetaBotAwardsInfo item in info.awards_info) 
			{
				if (item.isAccept) 
				{
					awardInfo = item;
					break;
				}
			}
			// Awards are set only while the daily count is below the limit and more than the
			// step's timeout has passed since the last handle. For example, handled at 1000, now
			// 1400, timeout 300: 400 > 300, so awards are set.
			if (stateInfo.dailyCount < awardInfo.limit) 
			{
				MetaBotAwardItemInfo awardItem = awardInfo.getAwardItem (stateInfo.dailyCount);
				if (serverTime.CurrentTime - stateInfo.timestampHandle > awardItem.timeout) 
				{
					result.awards = awardItem.awards != null
						? ItemUtils.copyItems (awardItem.awards)
						: null;
				}
			}
			
			return result;
		}
		
		private void _getted (MetaBotHandlerStateInfo handlerStateInfo)
		{
			// A reply that arrives after the command left its in-process state is ignored.
			if(!in_proccess)
				return;
			this.handlerStateInfo = handlerStateInfo;
			this.handlerStateInfo.botInfo = botInfo;
			this.handlerStateInfo.zone = zone;
			_execute_complete ();
		}
	}
}
