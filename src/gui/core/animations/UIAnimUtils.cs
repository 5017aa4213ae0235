using System;
using System.Collections.Generic;
using Brirerix.gui.controls;

namespace Brirerix.gui.core.animations
{
	/// <summary>
	/// Plays the "Open" and "Close" states of a mediator and calls back when the state exits; the
	/// handlers are kept per mediator so they can be removed.
	/// </summary>
	public static class UIAnimUtils
	{
		private const string OPEN = "Open";
		private const string CLOSE = "Close";

		private static readonly Dictionary<IUIMediator, Action> _openHandlers = new Dictionary<IUIMediator, Action>();
		private static readonly Dictionary<IUIMediator, Action> _closeHandlers = new Dictionary<IUIMediator, Action>();

		public static void AnimOpen(IUIMediator mediator, Action onStateExit)
		{
			play(mediator, onStateExit, OPEN, _openHandlers);
		}

		public static void AnimClose(IUIMediator mediator, Action onStateExit)
		{
			play(mediator, onStateExit, CLOSE, _closeHandlers);
		}

		public static void RemoveOpenHandler(IUIMediator mediator)
		{
			remove(mediator, OPEN, _openHandlers);
		}

		public static void RemoveAllHandlers(IUIMediator mediator)
		{
			remove(mediator, OPEN, _openHandlers);
			remove(mediator, CLOSE, _closeHandlers);
		}

		/// <summary>
		/// Without an animator the state can never exit, so the callback runs at once.
		/// </summary>
		private static void play(IUIMediator mediator, Action onStateExit, string state, Dictionary<IUIMediator, Action> handlers)
		{
			remove(mediator, state, handlers);
			if (mediator.Animations == null)
			{
				onStateExit?.Invoke();
				return;
			}
			if (onStateExit != null)
			{
				Action handler = null;
				handler = () =>
				{
					handlers.Remove(mediator);
					onStateExit();
				};
				handlers[mediator] = handler;
				mediator.Animations.StateExit.addOnce(handler, state);
			}
			mediator.Animations.SetAnimatorTrigger(state);
		}

		private static void remove(IUIMediator mediator, string state, Dictionary<IUIMediator, Action> handlers)
		{
			if (mediator == null || !handlers.TryGetValue(mediator, out Action handler))
			{
				return;
			}
			handlers.Remove(mediator);
			if (mediator.Animations != null)
			{
				mediator.Animations.StateExit.remove(handler, state);
			}
		}
	}
}
