/*
 * Loads meta-bot state from the server, unlocks through a trigger and then loops: each initiate
 * command leads to a handle command, and each handled bot starts the next initiate. Init takes the
 * parsed model, and the answer from srv.Init supplies the state and the trigger before init
 * completes. After the trigger fires, srv.Activate must report success before access completes and
 * the module readies; a false answer leaves it unready.
 */
using Mivotix.Di;

using org.osflash.signals;

using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.modules.metaBots.cmd;
using Brirerix.modules.metaBots.data;
using Brirerix.modules.profileOptions;

namespace Brirerix.modules.metaBots
{
	public class MetaBotsMng : GameAccessableModule
	{
		[Inject] public INetBridge_MetaBots srv;
		[Inject] public MetaBotParser parser;
		[Inject] public IInjector injector;
		[Inject] public IServerTime serverTime;
		[Inject] public ProfileOptions options;

		public MetaBotsMng()
		{
		}

		public override void Init()
		{
			base.Init();
			_info = parser.model;
			srv.Init().addOnce(_initComplete);
		}

		private void _initComplete(MetaBotStateInfo stateInfo)
		{
			Info = stateInfo;
			Trigger = _info.trigger;
			InitComplete();
		}

		protected override void triggerComplete()
		{
			base.triggerComplete();
			srv.Activate().addOnce(_triggerComplete);
		}

		private void _triggerComplete(bool success)
		{
			if (success)
			{
				accessComplete(success);
				ready();
			}
		}

		protected override void _ready()
		{
			base._ready();
			_initiateHandle();
		}

		private void _initiateHandle()
		{
			_initiate_cmd = injector.GetInstance(typeof(CmdMetaBot_Initiate)) as CmdMetaBot_Initiate;
			_initiate_cmd.info = _info;
			_initiate_cmd.stateInfo = stateInfo;
			_initiate_cmd.Out.addOnce(_onInitiateHandled);
			_initiate_cmd.execute();
		}

		private void _onInitiateHandled(string key)
		{
			_handle_cmd = injector.GetInstance(typeof(CmdMetaBot_Handle)) as CmdMetaBot_Handle;
			_handle_cmd.info = _info;
			_handle_cmd.stateInfo = stateInfo;
			// handlerStateInfo is read before the initiate command is reset and dropped, so these
			// steps must keep this order.
			_handle_cmd.handlerStateInfo = _initiate_cmd.handlerStateInfo;
			_handle_cmd.Out.addOnce(_onHandled);
			_initiate_cmd.reset();
			_initiate_cmd = null;
			_handle_cmd.execute();
		}

		private void _onHandled(string key)
		{
			// The handled bot's game object is recorded before the command is reset; then the
			// timestamp and dailyCount advance and the next initiate begins.
			options.used_meta_bots.push(_handle_cmd.botInfo.gameObject);
			_handle_cmd.reset();
			_handle_cmd = null;
			stateInfo.timestampHandle = serverTime.CurrentTime;
			stateInfo.dailyCount++;
			_initiateHandle();
		}

		private Signal<string, bool> _validateSgn;

		public virtual bool hasValidateSgn
		{
			get
			{
				return _validateSgn != null;
			}
		}

		public virtual Signal<string, bool> validateSgn
		{
			get
			{
				if (_validateSgn == null)
				{
					_validateSgn = new Signal<string, bool>();
				}
				return _validateSgn;
			}
		}

		private MetaBotModuleModel _info;
		private CmdMetaBot_Initiate _initiate_cmd;
		private CmdMetaBot_Handle _handle_cmd;

		public virtual MetaBotModuleModel info
		{
			get
			{
				return _info;
			}
		}

		public virtual MetaBotStateInfo stateInfo
		{
			get
			{
				// Null when Info holds no MetaBotStateInfo, because the as cast yields null.
				return Info as MetaBotStateInfo;
			}
		}
	}
}
