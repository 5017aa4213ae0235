/*
 * Base game module that steps through the Created, Inited, Activated and Ready states, then
 * Destroyed, and dispatches an inherited signal at each step. Activate readies at once when the
 * module is already accessed or has no trigger. Otherwise it listens on a GameEventsMng handler
 * built from _trigger and readies when that handler fires. ready places the state change between
 * the _before_ready and _after_ready hooks.
 */
using Glib.behavior;
using Mivotix.Di;
	
using Brirerix.catalystEvent;
using Brirerix.confs;

namespace Brirerix.modules
{
	/// <summary>
	/// Базовый игровой модуль
	/// </summary>
	public class Module : ModuleAbstract, IModule
	{
		[Inject] public IInjector injector;
		[Inject] public GameEventsMng events;
		
		protected TriggerInfo _trigger;
		private ModuleStates _moduleState;
		private B_Composite _bc;
		private bool _isAccessed;
		private TriggerHandler _activateHandler;

		public Module()
		{
			_moduleState = ModuleStates.Created;
		}
		
		/// <summary>
		/// Built lazily on first read, so injector must already be injected by then; ready plays
		/// only a composite that already exists at that point.
		/// </summary>
		public virtual B_Composite bc
		{
			get
			{
				if (_bc == null)
				{
					_bc = new B_Composite(null);
					injector.InjectInto(_bc);
					_bc.init();
				}
				return _bc;
			}
		}

		/// <summary>Состояние модуля</summary>
		public ModuleStates ModuleState
		{
			get { return _moduleState; }
		}

		/// <summary>Доступен для использования</summary>
		public bool isAccessed
		{
			get { return _isAccessed; }
			set { _isAccessed = value; }
		}
		
		/// <summary>
		/// Base Destroy clears the listeners of every signal first.
		/// </summary>
		public override void Destroy()
		{
			base.Destroy();
			if(_activateHandler != null)
				_activateHandler.destroy();
			_activateHandler = null;
			_moduleState = ModuleStates.Destroyed;
			if(_bc != null)
				_bc.destroy();
			_bc = null;
		}

		public override void Init()
		{
			initComplete();
		}

		/// <summary>Активация модуля</summary>
		public override void Activate()
		{
			_moduleState = ModuleStates.Activated;
			ActivateSignal.dispatch();
			if(_isAccessed)
			{
				ready();
				return;
			}
			if(_trigger != null)
			{
				// The handler is kept so that _triggerComplete can stop listening and Destroy can
				// release it.
				_activateHandler = events.triggerHandler_byInfo(_trigger);
				_activateHandler.add(_triggerComplete);
				_activateHandler.listen();
			}
			else
			{
				ready();
			}
		}

		private void _triggerComplete()
		{
			if(_activateHandler != null)
				_activateHandler.stopListen();
			triggerComplete();
		}

		protected virtual void triggerComplete()
		{
			isAccessed = true;
			if(isAccessed)
			{
				ready();
			}
		}

		public void ready()
		{
			_before_ready();
			_moduleState = ModuleStates.Ready;
			if (_bc != null)
				_bc.play();
			ReadySignal.dispatch();
			_after_ready();
		}

		protected virtual void _after_ready()
		{
		}

		protected virtual void _before_ready()
		{
		}

		public void initComplete()
		{
			_moduleState = ModuleStates.Inited;
			InitializeSignal.dispatch();
		}
	}
}
