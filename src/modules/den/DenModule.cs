using System.Collections.Generic;
using Brirerix.modules.den.cmds;
using Brirerix.modules.den.data;
using Brirerix.modules.den.states;
using Brirerix.modules.stateMachine;
using Brirerix.net.bridge;
using Mivotix.Di;
using org.osflash.signals;

namespace Brirerix.modules.den
{
	/// <summary>
	/// The den: a helper is hired for a time, finds goods, and after each bought good waits resp_time.
	/// States: 0 no hire, 1 ready to work, 2 respawn, 3 award to collect.
	/// </summary>
	public class DenModule : GameAccessableModule
	{
		public const int STATE_UNDEFINED = 0;
		public const int STATE_READY = 1;
		public const int STATE_RESPAWN = 2;
		public const int STATE_AWARD = 3;

		[Inject]
		public IInjector injector;

		[Inject]
		public INetBridge_Den srv;

		[Inject]
		public DenModuleInfo denModuleInfo;

		/// <summary>Fired when the server moved a timer, after the state restarted with it.</summary>
		public Signal TIME_CORRECTED = new Signal();
		public Signal OPEN_WINDOW = new Signal();
		public Signal CLOSE_WINDOW = new Signal();
		public Signal<List<DenGoodInfo>> GOODS_FOUND = new Signal<List<DenGoodInfo>>();

		public List<DenGoodInfo> goods = new List<DenGoodInfo>();

		private DenInitInfo _initInfo;
		private IntStateMachine _states;

		public virtual DenInitInfo initInfo
		{
			get { return _initInfo; }
		}

		/// <summary>Null while no hire is known.</summary>
		public virtual DenHireInfo currentHireInfo
		{
			get { return _initInfo == null ? null : denModuleInfo.getHire(_initInfo.hire); }
		}

		public virtual SimpleState currentState
		{
			get { return _states == null ? null : _states.currentState; }
		}

		public virtual DenHirePosInfo getCurrentHirePos()
		{
			DenHireInfo hire = currentHireInfo;
			return hire == null ? null : hire.getHire(_initInfo.hireIndex);
		}

		public virtual void setState(int state)
		{
			_states.startState(state);
		}

		public virtual void executeOpen()
		{
			injector.GetInstance<CmdDenOpen>().execute();
		}

		public override void Init()
		{
			base.Init();
			srv.Init().addOnce(_initComplete);
		}

		private void _initComplete(DenInitInfo info)
		{
			_initInfo = info;
			Info = info;
			Trigger = denModuleInfo.activate;
			InitComplete();
		}

		/// <summary>
		/// Access comes only when the server confirms activation; it also names the hire to use.
		/// </summary>
		protected override void triggerComplete()
		{
			srv.Activate().addOnce(_activated);
		}

		private void _activated(bool isActive, int hireId)
		{
			if (!isActive)
				return;
			_initInfo.hire = hireId;
			accessComplete(true);
		}

		protected override void accessComplete(bool success)
		{
			base.accessComplete(success);
			if (success)
				ready();
		}

		protected override void _ready()
		{
			base._ready();
			_states = new IntStateMachine();
			injector.InjectInto(_states);
			_states.registerState(STATE_UNDEFINED, new DenState_Undefined());
			_states.registerState(STATE_READY, new DenState_ReadyToWork());
			_states.registerState(STATE_RESPAWN, new DenState_InRespawn());
			_states.registerState(STATE_AWARD, new DenState_InAward());
			_states.init(_initInfo);
		}

		public override void Destroy()
		{
			base.Destroy();
			if (_states != null)
				_states.destroy();
			_states = null;
			TIME_CORRECTED.removeAll();
			OPEN_WINDOW.removeAll();
			CLOSE_WINDOW.removeAll();
			GOODS_FOUND.removeAll();
		}
	}
}
