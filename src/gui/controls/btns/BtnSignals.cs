/*
 * Holds a button's pointer signals and its enable/disable signals, each created lazily the first
 * time its Get property is read. Dispatch methods fire a signal only if it already exists, so an
 * event nobody asked for creates nothing. The boolean properties report whether a signal exists
 * without creating it. RemoveAllSignals clears the listeners and drops every signal, after which
 * the Get properties create fresh ones.
 */
using org.osflash.signals;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.btns
{
    public class BtnSignals
    {
        private Signal<PointerEventData> _downSignal;
		private Signal<PointerEventData> _upSignal;
		/// <summary>
		/// Backs the Enter members: IsEnterSignal, GetEnterSignal and DispatchEnter.
		/// </summary>
		private Signal<PointerEventData> _overSignal;
		private Signal<PointerEventData> _exitSignal;
		private Signal<PointerEventData> _currentTargetClick;
		private Signal<PointerEventData> _click;
		
		private Signal _disabled;
		private Signal _enabled;

		public bool IsDownSignal => _downSignal != null;

		public bool IsUpSignal => _upSignal != null;

		public bool IsEnterSignal => _overSignal != null;

		public bool IsExitSignal => _exitSignal != null;
		
		public bool IsCurrentTargetClick => _currentTargetClick != null;
		
		public bool IsClick => _click != null;
		/// <summary>
		/// Disabled and Enabled report whether the disable and enable signals exist, not whether
		/// the button is enabled.
		/// </summary>
		public bool Disabled => _disabled != null;
		public bool Enabled => _enabled != null;

		public Signal<PointerEventData> GetEnterSignal => _overSignal ?? (_overSignal = new Signal<PointerEventData>());

		public Signal GetDisableSignal => _disabled ?? (_disabled = new Signal());
		public Signal GetEnableSignal => _enabled ?? (_enabled = new Signal());

		public Signal<PointerEventData> GetCurrentTargetClick => _currentTargetClick ?? (_currentTargetClick = new Signal<PointerEventData>());
		public Signal<PointerEventData> GetClick => _click ?? (_click = new Signal<PointerEventData>());
		public Signal<PointerEventData> GetExitSignal => _exitSignal ?? (_exitSignal = new Signal<PointerEventData>());

		public Signal<PointerEventData> GetDownSignal => _downSignal ?? (_downSignal = new Signal<PointerEventData>());

		public Signal<PointerEventData> GetUpSignal => _upSignal ?? (_upSignal = new Signal<PointerEventData>());
		
		public void DispatchDown(PointerEventData eventData)
		{
			_downSignal?.dispatch(eventData);
		}

		public void DispatchUp(PointerEventData eventData)
		{
			_upSignal?.dispatch(eventData);
		}
		
		public void DispatchEnter(PointerEventData eventData)
		{
			_overSignal?.dispatch(eventData);
		}
		
		public void DispatchExit(PointerEventData eventData)
		{
			_exitSignal?.dispatch(eventData);
		}
		
		public void DispatchClick(PointerEventData eventData)
		{
			_click?.dispatch(eventData);
		}

		public void DispatchCurrentTargetClick(PointerEventData eventData)
		{
			_currentTargetClick?.dispatch(eventData);
		}
		
		public void DispatchDisable()
		{
			_disabled?.dispatch();
		}
		
		public void DispatchEnable()
		{
			_enabled?.dispatch();
		}

		/// <summary>
		/// Listeners are removed before the fields are nulled. Any code still holding an old signal
		/// gets an empty signal that this object no longer dispatches.
		/// </summary>
		public void RemoveAllSignals()
		{
			_downSignal?.removeAll();
			_upSignal?.removeAll();
			_overSignal?.removeAll();
			_exitSignal?.removeAll();
			_click?.removeAll();
			_currentTargetClick?.removeAll();
			_disabled?.removeAll();
			_enabled?.removeAll();
			
			_downSignal = null;
			_upSignal = null;
			_overSignal = null;
			_exitSignal = null;
			_click = null;
			_currentTargetClick = null;
			_disabled = null;
			_enabled = null;
		}
    }
}
