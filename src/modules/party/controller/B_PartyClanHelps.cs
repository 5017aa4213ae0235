/*
 * Watches clan help requests and runs the handled-slot command once the current user's own
 * party-complete request has at least as many helpers as its item count. _init creates and injects
 * a help-request provider, _start binds it to the current clan id and plays it, and _stop and
 * _destroy stop and release it. Joining or leaving a clan rebinds the clan id and revalidates.
 * _isLoading makes the first DATA_UPDATED after a load run one check, and later help arrives
 * through HELPED.
 */
using Glib.behavior;
using Brirerix.model.proxy;
using Brirerix.modules.clan;
using Brirerix.modules.clan.dataProvider;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.modules.party.com;
using Mivotix.Di;
using Brirerix.userData;


namespace Brirerix.modules.party.controller
{
	public class B_PartyClanHelps : Behavior
	{

		[Inject]
		public ClansMng clans;
		
		[Inject]
		public UserProxy UserProxy;
		
		
		private ClanDataProvider_HelpRequests _provider;
		/// <summary>
		/// Stays true while the provider's data is not yet validated; _dataUpdated checks only
		/// while it is set and then clears it.
		/// </summary>
		private bool _isLoading = true;
		
		protected override void _init()
		{
			base._init();
			_provider = new ClanDataProvider_HelpRequests();
			injector.InjectInto(_provider);
			_provider.init();
		}

		protected override void _start()
		{
			base._start();
			
			clans.JOINED_THE_CLAN.add(_clanIdChanged);
			clans.LEAVED_THE_CLAN.add(_clanIdChanged);
			
			_provider.clanId = clans.stateInfo.clanId;
			
			_isLoading = !_provider.data_is_validated;
			
			_provider.DATA_UPDATED.add(_dataUpdated);
			_provider.HELPED.add(_helped);
			
			_provider.play();
			
			// Data that is already valid leaves _isLoading false, so _dataUpdated would never
			// check; the check runs here instead.
			if (_provider.data_is_validated) _update();
		}
		
		private void _update()
		{
			ClanHelpRequest_Base request = _provider.getRequestByGid(UserProxy.Gid, ClanHelpRequestType.PARTY_COMPLETE);
			// A request is fulfilled when helpers reach the wanted count, e.g. item.count 3 with
			// helpersCount 3 runs _handle, and helpersCount 2 does not.
			if (request != null && request.helpersCount >= request.item.count) _handle();
		}
		
		private void _helped(int requestId)
		{
			ClanHelpRequest_Base request = _provider.getRequest(requestId);
			// Helps on other players' requests or other request types are ignored, so only the
			// current user's party request can trigger the command.
			if (request != null && request.senderGid == UserProxy.Gid && request.type == ClanHelpRequestType.PARTY_COMPLETE && request.helpersCount >= request.item.count)
			{
				_handle();
			}
		}
		
		private void _dataUpdated()
		{
			if (_isLoading)
			{
				_isLoading = false;
				_update();
			}
		}
		
		private void _handle()
		{
			var com = injector.GetInstance<ComParty_ActualClanHandledSlot>();
			com.execute();
		}
		
		private void _clanIdChanged()
		{
			_provider.clanId = clans.stateInfo.clanId;
			// If the new clan's data is already valid, no later DATA_UPDATED will trigger a check.
			_isLoading = !_provider.data_is_validated;
			_provider.validate();
		}

		protected override void _stop()
		{
			clans.JOINED_THE_CLAN.remove(_clanIdChanged);
			clans.LEAVED_THE_CLAN.remove(_clanIdChanged);
			
			if (_provider != null)
			{
				_provider.DATA_UPDATED.remove(_dataUpdated);
				_provider.HELPED.remove(_helped);
				
				_provider.stop();
			}
			base._stop();
		}
		
		protected override void _destroy()
		{
			if (_provider != null) _provider.destroy();
			_provider = null;
			base._destroy();
		}
		
	}

}
