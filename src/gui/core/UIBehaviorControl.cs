/*
 * Holds a lazily created list of CustomBehavior objects for one IUIMediator and drives their
 * lifecycle in bulk, each bulk method walking the list in insertion order. A behavior added after
 * the mediator is inited is brought up to date at once, so late additions match the mediator's
 * current state.
 */
using System.Collections.Generic;
using Brirerix.controller.behaviors;
using Brirerix.gui.controls;

namespace Brirerix.gui.core
{
	public class UIBehaviorControl
	{
		#region Fields

		/// <summary>
		/// Stays null until the first AddBehavior; every reader checks for null, so a control with
		/// no behaviors does no work.
		/// </summary>
		private List<CustomBehavior> _behaviors;

		private readonly IUIMediator _mediator;

		#endregion

		#region Ctor

		public UIBehaviorControl(IUIMediator mediator)
		{
			_mediator = mediator;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the first behavior in insertion order that is assignable to T, so subclasses
		/// match too; returns null when there is no match or the list was never created.
		/// </summary>
		public T GetBehavior<T>() where T : CustomBehavior
		{
			if (_behaviors != null)
			{
				foreach (var behavior in _behaviors)
				{
					if (behavior is T)
					{
						return behavior as T;
					}
				}
			}
			return null;
		}

		public void AddBehavior(CustomBehavior behavior)
		{
			if (_behaviors == null)
			{
				_behaviors = new List<CustomBehavior>();
			}
			_behaviors.Add(behavior);
			// Catch-up step: without it a behavior added after InitBehaviors had run would stay
			// uninitialised. Enable follows only when the mediator is currently Enabled.
			if (_mediator.IsInited)
			{
				behavior.Init();
				if (_mediator.State == UiMediatorState.Enabled)
				{
					behavior.Enable();
				}
			}
		}

		public void RemoveBehavior(CustomBehavior behavior)
		{
			// Removing an unknown or already removed behavior does nothing, and Disable is not
			// called for it.
			if (_behaviors != null && _behaviors.Contains(behavior))
			{
				_behaviors.Remove(behavior);
				behavior.Disable();
			}
		}

		public void DestroyBehavior(CustomBehavior behavior)
		{
			RemoveBehavior(behavior);
			behavior.Disable();
			behavior.Destroy();
		}

		public void InitBehaviors()
		{
			if (_behaviors != null)
			{
				foreach (var customBehavior in _behaviors)
				{
					customBehavior.Init();
				}
			}
		}
		
		public void EnableBehaviors()
		{
			if (_behaviors != null)
			{
				foreach (var customBehavior in _behaviors)
				{
					customBehavior.Enable();
				}
			}
		}

		public void DisableBehaviors()
		{
			if (_behaviors != null)
			{
				foreach (var customBehavior in _behaviors)
				{
					customBehavior.Disable();
				}
			}
		}

		public void DestroyBehaviors()
		{
			if (_behaviors != null)
			{
				foreach (var customBehavior in _behaviors)
				{
					customBehavior.Destroy();
				}
			}
		}
        #endregion
    }
}
