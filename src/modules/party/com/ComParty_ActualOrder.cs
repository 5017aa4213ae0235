/*
 * Refreshes the party order's remaining time, state and awards from the server. Execute first runs
 * ComParty_ActualClanHandledSlot and waits for its finish signal. Only then does it request the
 * actual order time. The reply fills leftTime, state and awards, which callers read after this
 * command completes.
 */
using Glib.utils.commands;
using Brirerix.utils.commands;
using Mivotix.Di;
using Brirerix.modules.party.data;
using Brirerix.modules.clan.com;
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.net.bridge;
using Brirerix.userData;

namespace Brirerix.modules.party.com
{
	public class ComParty_ActualOrder : AsyncCommand
	{
		[Inject]
		public INetBridge_Party					srv;
		[Inject]
		public IInjector						injector;
		[Inject]
		public PartyModule						party;
		[Inject]
		public UserProxy						UserProxy;

		public int								leftTime;
		public int								state;
		public List<ItemPoint>					awards;
		private ComClan_GetData					_com;
		private ComParty_ActualClanHandledSlot	_clanCom;
		private ComParty_HandleSlotClanUser		_handleRequest;

		public override void execute()
		{
			base.execute();
			_clanCom = injector.GetInstance<ComParty_ActualClanHandledSlot>();
			_clanCom.finish.addOnce(_actualTime);
			_clanCom.execute();
		}
		private void _actualTime()
		{
			srv.ActualOrderTime().addOnce(_onActualOrderTime);
		}
		private void _onActualOrderTime(int leftTime, int state, List<ItemPoint> awards = null)
		{
			// A reply that arrives when the command is no longer in process is dropped, so the
			// fields are not overwritten and the command does not complete twice.
			if (!in_proccess)
			{
				return;
			}
			this.leftTime = leftTime;
			this.state = state;
			// awards may be null, because the handler's parameter defaults to null.
			this.awards = awards;
			_execute_complete();
		}

		public override void reset()
		{
			base.reset();
			_com?.reset();
			_com = null;
			_clanCom?.reset();
			_clanCom = null;
			_handleRequest?.reset();
			_handleRequest = null;
		}
	}
}
