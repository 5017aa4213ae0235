/*
 * Reports how many of one party slot's item a given player has: the real store count plus the
 * helpers on that player's clan party-complete request for the same slot index. It fires CHANGED
 * when that total may have moved. The slot and gid setters only mark the data stale. _start, or
 * validate() while playing, calls _updateProvider. For the current user, _updateProvider
 * subscribes to clan and provider signals and plays or revalidates the provider; for any other
 * gid, it unsubscribes and stops it. Negative item deltas for the slot's item also fire CHANGED.
 */
using Glib.behavior;
using Brirerix.model.proxy;
using Brirerix.modules.clan;
using Brirerix.modules.clan.dataProvider;
using Brirerix.modules.clan.data.helpRequest;
using Mivotix.Di;
using Brirerix.userData;
using Brirerix.comps;

namespace Brirerix.modules.party.controller
{
	public class B_PartySlotResource : Behavior
	{

		[Inject]
		public ClansMng clans;
		
		[Inject]
		public UserProxy UserProxy;
		
		[Inject]
		public SignalMng signals;
		
		[Inject]
		public ResourceProxy resource;
		
		private Brirerix.modules.party.data.PartySlotInfo _slot;
		
		private ClanDataProvider_HelpRequests _provider;
		
		/// <summary>
		/// Created lazily by CHANGED, so _update dispatches only after someone has asked for the
		/// signal.
		/// </summary>
		private org.osflash.signals.Signal _CHANGED;
		
		public virtual org.osflash.signals.Signal CHANGED
		{
			get
			{
				if (_CHANGED == null) _CHANGED = new org.osflash.signals.Signal();
				return _CHANGED;
			}
		}
		
		/// <summary>
		/// Cleared by the slot and gid setters and by _start, so _updateProvider rebinds once per
		/// change instead of on every validate call.
		/// </summary>
		private bool _data_validate;
		
		[Inject]
		public Brirerix.modules.resource.ResourceSignals resourceSignals;
		
		public virtual Brirerix.modules.party.data.PartySlotInfo slot
		{
			set
			{
				if (_slot == value) return;
				
				_slot = value;
				_data_validate = false;
			}
		}
		
		private int _gid = -1;
		public virtual int gid
		{
			set
			{
				if (_gid == value) return;
				
				_gid = value;
				_data_validate = false;
			}
		}
		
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
			_data_validate = false;

			_updateProvider();
			resourceSignals.PROCESS_ITEM_DELTA.add(_proccessItem);
		}
		
		private void _proccessItem(Brirerix.items.ItemPoint item)
		{
			// Only spending of the same item (a negative count) fires CHANGED; gains are not
			// reported here.
			if (_slot.item.itemEquals(item) && item.count < 0) _update();
		}
		
		public virtual int getCount()
		{
			if (_slot == null) return 0;
			int count = resource.RealStore.GetCount(_slot.item);
			// Store and helper counts add up, e.g. 2 in the store and 3 helpers on the matching
			// request give 5.
			count += getRequestCount();
			return count;
		}
		
		public virtual int getRequestCount()
		{
			if (_provider != null && _provider.data_is_validated)
			{
				var request = _provider.getRequestByGid(_gid, ClanHelpRequestType.PARTY_COMPLETE) as ClanHelpRequest_Party;
				// The request must belong to this slot's index; helpers on a different slot of the
				// same order do not count.
				if (request != null && request.slotIndex == _slot.index)
				{
					return request.helpersCount;
				}
			}
			
			return 0;
		}
		
		private void _update()
		{
			if (_CHANGED == null) return;
			_CHANGED.dispatch();
		}
		
		private void _helped(int requestId)
		{
			ClanHelpRequest_Base request = _provider.getRequest(requestId);
			// Unlike the fulfilment check elsewhere, any help on the user's party request fires
			// CHANGED, because each helper raises getCount by one.
			if (request != null && request.senderGid == UserProxy.Gid && request.type == ClanHelpRequestType.PARTY_COMPLETE)
			{
				_update();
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
		
		private void _clanIdChanged()
		{
			_provider.clanId = clans.stateInfo.clanId;
			_isLoading = !_provider.data_is_validated;
			_provider.validate();
		}

		protected override void _stop()
		{
			resourceSignals.PROCESS_ITEM_DELTA.remove(_proccessItem);
			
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
			if (_CHANGED != null) _CHANGED.removeAll();
			_CHANGED = null;
			if (_provider != null) _provider.destroy();
			_provider = null;
			base._destroy();
		}
		
		public virtual void validate()
		{
			// Outside PLAY the change is left pending, and _start applies it because it clears
			// _data_validate first.
			if (state != StateableState.PLAY) return;
			_updateProvider();
		}
		
		private void _updateProvider()
		{
			if (_data_validate) return;
			_data_validate = true;
			
			// Clan and provider subscriptions are made only when this slot belongs to the current
			// user.
			if (_gid == UserProxy.Gid)
			{
				clans.JOINED_THE_CLAN.add(_clanIdChanged);
				clans.LEAVED_THE_CLAN.add(_clanIdChanged);
				
				_provider.clanId = clans.stateInfo.clanId;
				
				_isLoading = !_provider.data_is_validated;
				
				_provider.DATA_UPDATED.add(_dataUpdated);
				_provider.HELPED.add(_helped);
				
				// An already playing provider is revalidated so it reloads for the possibly new
				// clan id; otherwise it is started.
				if (_provider.state != StateableState.PLAY)
					_provider.play();
				else
					_provider.validate();
			}
			else
			{
				clans.JOINED_THE_CLAN.remove(_clanIdChanged);
				clans.LEAVED_THE_CLAN.remove(_clanIdChanged);
				_provider.DATA_UPDATED.remove(_dataUpdated);
				_provider.HELPED.remove(_helped);
				
				_provider.stop();
			}
		}
		
	}
}
