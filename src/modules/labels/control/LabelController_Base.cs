/*
 * Base for per-type label controllers built by LabelController_Fct; init stores the controller
 * state and config. Activation sends ControlActivate for the type and sets the lock flag while the
 * request is pending. On success it records access and activation time, fires accessedSgn, then
 * calls the _alreadyAccessed hook, where subclasses subscribe to game signals. labelHelped asks
 * the server to accept help on a label, then stamps the label and passes it to
 * _labelHelpedExecute.
 */
using System;
using Mivotix.Di;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.model.account;
using Brirerix.modules.labels;
using Brirerix.modules.labels.data;
using Brirerix.confs.labels;
using Brirerix.modules.party;
using Brirerix.modules.modificator.mainMod;
using Brirerix.catalystEvent;
using org.osflash.signals;

namespace Brirerix.modules.labels.control
{
	public class LabelController_Base
	{
		[Inject]
		public INetBridge_Labels srv;
		[Inject]
        public IServerTime serverTime;
		[Inject]
        public LabelsMng labelsMng;
		
		[Inject]
		public IMainModMng mainMod;
		
		[Inject]
		public GameEventsMng events;
		
		private LabelControllerStateInfo _stateInfo =null;
		private LabelInfo_Base _data;
		private TriggerHandler _trigger;
		
		private bool _locked =false;
		//========================================================
		public LabelController_Base():base()
		{
			
		}
		//========================================================
		private Signal _accessedSgn;
		/// <summary>
		/// Created lazily; if nobody ever reads this property, _activateComplete has no signal to
		/// dispatch.
		/// </summary>
		public virtual Signal accessedSgn
		{
			get
			{
				if(_accessedSgn !=null)
					return _accessedSgn;
				
				return _accessedSgn = new Signal();
			}
		}
		public virtual int type
		{
			get
			{
				// type, isAccess and stateInfo depend on init having run; before that _stateInfo
				// is null and type and isAccess throw.
				return _stateInfo.type;
			}
		}
		public virtual bool isLocked
		{
			get
			{
				return _locked;
			}
		}
		public virtual LabelControllerStateInfo stateInfo
		{
			get
			{
				return _stateInfo;
			}
		}
		public virtual LabelInfo_Base data
		{
			get
			{
				return _data;
			}
		}
		public virtual bool isAccess
		{
			get
			{
				return _stateInfo.isAccess;
			}
		}
		
		/// <summary>
		/// Subclasses must override; the base version always throws.
		/// </summary>
		public virtual Promise<LabelStateInfo_Base> setHelpLabel(LabelParams sign)
		{
			throw new Exception("Method should be override!");
		}
		
		public virtual void init(LabelControllerStateInfo stateInfo,LabelInfo_Base data)
		{
			_stateInfo = stateInfo;
			_data = data;
		}
		public virtual void activate()
		{
		}
		//======================================================
		public virtual void labelHelped(LabelStateInfo_Base label)
		{
			var com = new HelpAcceptObserver();
			com.srv =srv;
			com.label =label;
			
			// Timestamp and state are written only after the server acknowledges the help, in
			// _onHelpAccepted.
			com.COMPLETE.addOnce(_onHelpAccepted);
			com.Handle();
		}
		private void _onHelpAccepted(LabelStateInfo_Base label)
		{
			label.timestamp = serverTime.CurrentTime;
			label.state = 2;
			
			_labelHelpedExecute(label);
		}
		protected virtual void _labelHelpedExecute(LabelStateInfo_Base label)
		{
			// Subclasses must override this hook; the base version always throws.
			throw new Exception("Method should be override!");
		}
		//======================================================
		private void _startActivate()
		{
			// The trigger is released before the request, so it is not left listening once
			// activation has started.
			if(_trigger !=null)
			{
				_trigger.destroy();
			}
			
			_trigger = null;
			
			// The lock is set before the request, and _activateComplete clears it on both success
			// and failure.
			_lockModule();
			srv.ControlActivate(type).addOnce(_activateComplete);
		}
		private void _activateComplete(bool isSuccess)
		{
			// Access is granted and subscribers run only when the server reports success.
			_unlockModule();
			
			if(!isSuccess)
			{
				return;
			}
			
			_stateInfo.isAccess = true;
			_stateInfo.timestampActivate = serverTime.CurrentTime;
			
			// accessedSgn listeners run before _alreadyAccessed, so they run before the subclass
			// subscribes to its own signals.
			if(_accessedSgn !=null)
			{
				_accessedSgn.dispatch();
			}
			_alreadyAccessed();
		}
		
		protected virtual void _alreadyAccessed()
		{
		}
		//================================================
		protected virtual void _lockModule()
		{
			// Exposed through isLocked while an activation request is pending.
			_locked =true;
		}
		protected virtual void _unlockModule()
		{
			_locked =false;
		}
		//====================================================
		private class HelpAcceptObserver
		{
			public INetBridge_Labels srv;
			public LabelStateInfo_Base label;
			/// <summary>
			/// HelpAccept's reply carries no value, so the observer keeps the label and passes it
			/// on through COMPLETE.
			/// </summary>
			public Promise<LabelStateInfo_Base> COMPLETE = new Promise<LabelStateInfo_Base>();
			//===============================================
			public HelpAcceptObserver()
			{
				
			}
			public void Handle()
			{
				srv.HelpAccept(label.id).addOnce(_Handled);
			}
			private void _Handled()
			{
				COMPLETE.dispatch(label);
			}
		}
	}
}
