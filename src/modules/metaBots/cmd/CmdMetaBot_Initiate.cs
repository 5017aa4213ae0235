/*
 * Checks on each global timer tick whether the respawn interval has passed since the last handle.
 * Then it validates and, on success, fetches handler state through CmdMetaBot_GetHandlerStateInfo.
 * A failed validation retries after a timeout of validate_time seconds. The timer, validator and
 * fetch command are held in fields and reused until reset or completion.
 */
using Glib.utils.commands;
using Brirerix.utils;
using Brirerix.net;
using Mivotix.Di;
using Brirerix.modules.metaBots.data;
using Brirerix.net.bridge;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_Initiate : AsyncCommand
	{
		[Inject]
		public IGlobalTimer timer;
		[Inject]
		public IServerTime serverTime;
		[Inject]
		public INetBridge_MetaBots srv;
		[Inject]
		public IInjector injector;
		public MetaBotModuleModel info;
		public MetaBotOptionModel option;
		public MetaBotStateInfo stateInfo;
		public MetaBotHandlerStateInfo handlerStateInfo;
		private Cmd_TimeOut _timer;
		private CmdMetaBot_Validator _validator;
		private CmdMetaBot_GetHandlerStateInfo _getHandlerStateInfo;
		public CmdMetaBot_Initiate ()
		{
		}

		public override void execute ()
		{
			base.execute ();
		}

		private void _updateTime(bool isInit = false)
		{
			MetaBotOptionModel option = info.getOption();
			// Without an option config nothing happens.
			if(option == null)
				return;
			// Example: handled at 100, respawn 50, now 160; 60 >= 50, so ticking stops. The init
			// path waits a validate timeout first, while the tick path validates immediately.
			// Before the interval passes, nothing happens until the next tick.
			if(serverTime.CurrentTime - stateInfo.timestampHandle >= option.respawn)
			{
				timer.onTick.remove(_onTick);
				if(isInit)
					_validateTimeout();
				else
					_validate();
				return;
			}
		}

		private void _onTick()
		{
			_updateTime(false);
		}

		private void _validateString(string str)
		{
			_validate();
		}

		private void _validate()
		{
			// Any pending retry timer is cancelled first so two validations cannot overlap from
			// timers.
			if(_timer != null)
				_timer.reset();
			_timer = null;
			if(_isValidate())
			{
				if(_getHandlerStateInfo == null)
				{
					_getHandlerStateInfo = injector.GetInstance(typeof(CmdMetaBot_GetHandlerStateInfo)) as CmdMetaBot_GetHandlerStateInfo;
					_getHandlerStateInfo.info = info;
					_getHandlerStateInfo.stateInfo = stateInfo;
				}
				// The completion listener is attached once per validation that passes.
				_getHandlerStateInfo.Out.addOnce(_getMetaBot_clb);
				_getHandlerStateInfo.execute();
			}
			else
			{
				_validateTimeout();
			}
		}

		private void _validateTimeout()
		{
			if(_timer != null)
				_timer.reset();
			_timer = null;
			_timer = injector.GetInstance(typeof(Cmd_TimeOut)) as Cmd_TimeOut;
			int lifetime = info.getOption().validate_time;
			// A zero or negative validate_time falls back to 10.
			_timer.lifetime = lifetime > 0 ? lifetime : 10;
			_timer.Out.addOnce(_validateString);
			_timer.execute();
		}

		private bool _isValidate()
		{
			// A locked state fails validation without running the validator.
			if(stateInfo.isLocked)
				return false;
			if(_validator == null)
			{
				_validator = injector.GetInstance(typeof(CmdMetaBot_Validator)) as CmdMetaBot_Validator;
				_validator.info = info;
			}
			_validator.execute();
			return _validator.result;
		}

		private void _getMetaBot_clb (string key)
		{
			// The result is taken before the fetch command is reset and dropped, so the next
			// validation creates a fresh one.
			handlerStateInfo = _getHandlerStateInfo.handlerStateInfo;
			_getHandlerStateInfo.reset ();
			_getHandlerStateInfo = null;
			_execute_complete ();
		}

		public override void reset ()
		{
			base.reset ();
			timer.onTick.remove (_onTick);
			if (_timer != null) 
			{
				_timer.reset ();
			}
			_timer = null;
			if (_getHandlerStateInfo != null) {
				_getHandlerStateInfo.reset ();
			}
			_getHandlerStateInfo = null;
		}
	}
}
