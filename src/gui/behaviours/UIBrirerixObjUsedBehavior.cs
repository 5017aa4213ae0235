/*
 * Tracks the last usage message sent in _lastMessage, so the same start or end is not dispatched
 * twice in a row for one object Uid. For example, enabling with model Uid 5 sends start for 5.
 * Setting the model to Uid 6 while enabled sends end for 5, then start for 6. Disabling then sends
 * end for 6, and a second end for 6 is suppressed.
 */
using Brirerix.controller.behaviors;
using Brirerix.gui.controls;
using Brirerix.model.proxy;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.gui.behaviours {
/// <summary>
/// Sends StartUseBrirerixObject and EndUseBrirerixObject for the model while enabled. A model swap ends
/// the old one and starts the new one.
/// </summary>
public class UIBrirerixObjUsedBehavior : CustomBehavior {
	[Inject]
	public BrirerixObjectSignals BrirerixObjectSignals;

	private BrirerixObjectModel _model;
	private Message _lastMessage;

	public BrirerixObjectModel Model {
		get { return _model; }
		set
		{
			// The same reference is ignored, so reassigning the current model sends nothing.
			if (_model==value)
			{
				return;
			}
			if (BehaviorState == BehStates.Enabled )
			{
				_dispatchEndHandle();
			}
			
			_model = value;
			
			if (BehaviorState == BehStates.Enabled)
			{
				_dispatchStartHandle();
			}
		}
	}

	protected override void enable() {
		base.enable();
		
		_dispatchStartHandle();
	}

	protected override void disable() {
		base.disable();
		
		_dispatchEndHandle();
	}

	private void _dispatchStartHandle() {
		if (BehaviorState != BehStates.Enabled || _model==null || !_updateMessage(true))
		{
			return;
		}
		BrirerixObjectSignals.StartUseBrirerixObject.dispatch(_model.Uid);
	}

	private void _dispatchEndHandle() {
		// Unlike start, end is not gated on the enabled state, so it still fires after
		// base.disable().
		if (_model==null || !_updateMessage(false))
		{
			return;
		}
		BrirerixObjectSignals.EndUseBrirerixObject.dispatch(_model.Uid);
	}

	private bool _updateMessage(bool isOpened)
	{
		if (_model==null)
		{
			return false;
		}

		if (_lastMessage!=null && _lastMessage.objectUid == _model.Uid  && _lastMessage.isOpened == isOpened)
		{
			return false;
		}

		if (_lastMessage==null)
		{
			_lastMessage= new Message();
		}

		_lastMessage.isOpened = isOpened;
		_lastMessage.objectUid = _model.Uid;
		return true;
	}
	
	private class Message
	{
		public bool isOpened;
		public int objectUid=-1;
	}
}
}
