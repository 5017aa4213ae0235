/*
 * Builds open and close transition processes for root screens and records each in the proxy's
 * Transitions map under the screen's UniKey. It also registers root data and resets a stored
 * transition.
 */
using Glib.utils;
using Brirerix.controller.utils;
using Brirerix.gui.controls;
using Brirerix.Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.gui.core
{
	public class UIRootUtils
	{
		#region Inject

		[Inject]
		public UIRootMngProxy UIRootMngProxy;

		[Inject]
		public ProcessBuilder ProcessBuilder;

		#endregion
		
		public IAsyncCom GetTransitionToOpen(IUiRootMediator ui, UIRootData rootData)
		{
			var transition = ProcessBuilder.GetOpenRootProcess(ui, rootData);
			// An earlier transition stored for the key is only dropped from the map here, not
			// reset; ResetCurrentTransition is what resets one.
			UIRootMngProxy.Transitions[rootData.UniKey] = transition;
			return transition;
		}

		public IAsyncCom GetTransitionToClose(IUiRootMediator ui, UIRootData rootData)
		{
			var transition = ProcessBuilder.GetCloseRootProcess(ui, rootData);
			UIRootMngProxy.Transitions[rootData.UniKey] = transition;
			return transition;
		}

		public void RegisterData(UIRootData data)
		{
			// Re-registering a key first unregisters the old data from the conflict controller and
			// removes it, so the Add below does not throw on a duplicate key.
			if (UIRootMngProxy.RootDataPools.Get(data.UniKey) != null)
			{
				UIRootMngProxy.ConflictController.Unregister(UIRootMngProxy.RootDataPools[data.UniKey]);
				UIRootMngProxy.RootDataPools.Remove(data.UniKey);
			}
			UIRootMngProxy.RootDataPools.Add(data.UniKey, data);
		}

		/// <summary>
		/// Сброс анимации и трансишона на открытие
		/// </summary>
		/// <param name="uniKey"></param>
		public void ResetCurrentTransition(string uniKey)
		{
			// Null or empty keys do nothing; a stored transition is reset before its entry is
			// removed.
			if (string.IsNullOrEmpty(uniKey))
			{
				return;
			}
			var transition = UIRootMngProxy.Transitions.Get(uniKey);
			if (transition != null)
			{
				ProcessBuilder.ResetProcess(transition);
				UIRootMngProxy.Transitions.Remove(uniKey);
			}
		}
	}
}
