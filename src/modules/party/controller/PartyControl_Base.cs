/*
 * Base controller for one player's party, holding the gid, a PartyInfo snapshot, an int state
 * machine, a lock flag and an active flag. init stores gid and info, then builds and injects a
 * fresh state machine. It then lets the subclass register states through _initStateToStateMachine,
 * initialises the machine with the info and calls the _init hook. Subclasses must override
 * _initStateToStateMachine and _scriptKey, because the base versions throw. destroy runs once: it
 * calls the _destroy hook, then destroys and nulls the machine.
 */
using org.osflash.signals;
using Brirerix.model.proxy;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.party.states;
using Brirerix.locations;
using Brirerix.modules.party.data;
using Brirerix.net.bridge;
using Brirerix.modules.stateMachine;
using Mivotix.Di;

namespace Brirerix.modules.party.controller
{
	public class PartyControl_Base : IStateableModule
	{

		[Inject]
		public ILocationModule locations;
		
		[Inject]
		public IInjector injector;
		
		[Inject]
		public IMainModMng mainMod;
		
		[Inject]
		public INetBridge_Party srv;
		
		////////////////////////////////////////////////
		
		protected PartyInfo _info;
		
		public Signal<int> SLOT_COMPLETED = new Signal<int>();
		
		////////////////////////////////////////////////
		
		private bool _destroyed;
		public virtual bool destroyed
		{
			get
			{
				return _destroyed;
			}
		}
		
		/// <summary>
		/// Holds -1 until init assigns the player's gid.
		/// </summary>
		protected int _gid = -1;
		public virtual int gid
		{
			get
			{
				return _gid;
			}
		}
		
		////////////////////////////////////////////////
		
		private bool _locked;
		public virtual bool locked
		{
			get
			{
				return _locked;
			}
		}
		
		private bool _isActive;
		public virtual bool isActive
		{
			get
			{
				return _isActive;
			}
		}
		
		public virtual int view_id
		{
			get
			{
				return 1;
			}
		}
		
		protected virtual string _scriptKey
		{
			get
			{
				throw new global::Glib.nk.errors.AbstractMethodError("Method should be override!");
			}
		}
		
		////////////////////////////////////////////////
		
		public virtual Brirerix.modules.party.data.PartyInfo info
		{
			get
			{
				return _info;
			}
		}
		
		public virtual int state
		{
			get
			{
				return _info.state;
			}
		}
		
		/// <summary>
		/// The initializer instance is replaced by a new machine in init.
		/// </summary>
		private IntStateMachine _state_machine = new IntStateMachine();
		public virtual IntStateMachine state_machine
		{
			get
			{
				return _state_machine;
			}
		}
		
		/// <summary>
		/// Static fallbacks are returned once destroy has nulled the machine, so callers can still
		/// add or remove listeners without a null check.
		/// </summary>
		private static Signal NullSignalStateChanged = new Signal();
		public virtual Signal STATE_CHANGED
		{
			get
			{
				return _state_machine != null ? _state_machine.CHANGE_STATE : NullSignalStateChanged;
			}
		}
		
		private static Signal<int, int> NullSignalStateChanged2 = new Signal<int, int>();
		public virtual Signal<int, int> STATE_CHANGED2
		{
			get
			{
				return _state_machine != null ? _state_machine.CHANGE_STATE2 : NullSignalStateChanged2;
			}
		}
		
		public virtual Brirerix.modules.party.data.PartyInfo state_info
		{
			get
			{
				return _info;
			}
		}
		
		////////////////////////////////////////////////
		
		protected virtual bool _isValidateToOpen()
		{
			return _info != null && _info.isAccess;
		}
		
		public virtual void open()
		{
			if (!_isValidateToOpen()) return;
		}
		
		public virtual void alreadyAccessed()
		{
			_isActive = true;
		}
		
		public virtual void init(int gid, Brirerix.modules.party.data.PartyInfo info)
		{
			_gid = gid;
			_info = info;
			
			// States must be registered before the machine is initialised with the info it starts
			// from.
			_state_machine = new IntStateMachine();
			injector.InjectInto(_state_machine);
			_initStateToStateMachine();
			_state_machine.init(_info);
			
			_init();
		}
		
		protected virtual void _initStateToStateMachine()
		{
			throw new global::Glib.nk.errors.AbstractMethodError("Method should be override!");
		}
		
		protected virtual void _init()
		{
		}
		
		/// <summary>
		/// Repeat calls are no-ops; the subclass _destroy hook runs while the state machine is
		/// still alive.
		/// </summary>
		public virtual void destroy()
		{
			if (_destroyed) return;
			_destroyed = true;
			_destroy();
			
			if (_state_machine != null) _state_machine.destroy();
			_state_machine = null;
		}
		
		protected virtual void _destroy()
		{
			if (SLOT_COMPLETED != null) SLOT_COMPLETED.removeAll();
		}
		
		public virtual void unlockModule()
		{
			_locked = false;
			// The loading key must match the one used by lockModule, e.g. gid 42 gives "party42"
			// in both.
			mainMod.hideLoading("party" + gid);
		}
		
		public virtual void lockModule(bool showLoading=false)
		{
			_locked = true;
			if (showLoading) mainMod.showLoading("party" + gid);
		}
		
	}

}
