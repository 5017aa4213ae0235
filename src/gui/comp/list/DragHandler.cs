/*
 * Relays begin-drag, end-drag and drag pointer events through three signals that are created only
 * when first requested. SynhronizeList subscribes an OSA list's drag handlers to them, the
 * Dispatch methods forward events to whoever listens, and Destroy clears all listeners.
 */
using Com.TheFallenGames.OSA.Core;
using org.osflash.signals;
using UnityEngine.EventSystems;

namespace Brirerix.gui.comp.list;

public class DragHandler
{
	private Signal<PointerEventData> _onBeginDrag;

	private Signal<PointerEventData> _onEndDrag;

	private Signal<PointerEventData> _onDrag;

	/// <summary>
	/// The signal is created on first access, so callers that subscribe never get null.
	/// </summary>
	public Signal<PointerEventData> GetBeginDragSignal
	{
		get
		{
			if (_onBeginDrag == null)
			{
				_onBeginDrag = new Signal<PointerEventData>();
			}

			return _onBeginDrag;
		}
	}

	public Signal<PointerEventData> GetEndDragSignal
	{
		get
		{
			if (_onEndDrag == null)
			{
				_onEndDrag = new Signal<PointerEventData>();
			}

			return _onEndDrag;
		}
	}

	public Signal<PointerEventData> GetDragSignal
	{
		get
		{
			if (_onDrag == null)
			{
				_onDrag = new Signal<PointerEventData>();
			}

			return _onDrag;
		}
	}

	/// <summary>
	/// If the signal was never requested, nothing can be listening, so the event is dropped.
	/// </summary>
	public void DispatchBegin(PointerEventData e)
	{
		if (_onBeginDrag == null)
		{
			return;
		}

		_onBeginDrag.dispatch(e);
	}

	public void DispatchEnd(PointerEventData e)
	{
		if (_onEndDrag == null)
		{
			return;
		}

		_onEndDrag.dispatch(e);
	}

	public void DispatchDrag(PointerEventData e)
	{
		if (_onDrag == null)
		{
			return;
		}

		_onDrag.dispatch(e);
	}

	/// <summary>
	/// Each call adds all three of the list's handlers through the getters, which create any
	/// missing signals.
	/// </summary>
	public void SynhronizeList(IOSA list)
	{
		GetBeginDragSignal.add(list.OnBeginDrag);
		GetEndDragSignal.add(list.OnEndDrag);
		GetDragSignal.add(list.OnDrag);
	}

	/// <summary>
	/// Only the listeners are removed and the signals stay allocated, so the handler can be
	/// subscribed to again afterwards.
	/// </summary>
	public void Destroy()
	{
		if (_onBeginDrag != null)
		{
			_onBeginDrag.removeAll();
		}

		if (_onEndDrag != null)
		{
			_onEndDrag.removeAll();
		}

		if (_onDrag != null)
		{
			_onDrag.removeAll();
		}
	}
}
