/*
 * Waits until no window-tagged UI root is open. It repeatedly asks UIRootMngProxy for an opened
 * window, waits for that window's real-close signal, and checks again, completing once none
 * remains.
 */
using System.Collections;
using Brirerix.gui.core;
using Brirerix.script.v2;
using Mivotix.Di;
using Brirerix.gui;
using Brirerix.logSystem;
using Brirerix.script.core;
using UnityEngine;

namespace Brirerix.script.proccess.ui
{
	public class PUIAllWindowsClosed : AsyncProccess
	{
		[Inject]
		public ProccessBuilder b;
		[Inject]
		public GuiSignals GuiSignals;
		[Inject]
		public UIRootMngProxy UIRootMngProxy;
		[Inject]
		public LogFacade LogFacade;

		public PUIAllWindowsClosed()
		{
		}

		public override IEnumerator Execute()
		{
			yield return getNextOpenedWindow();
		}

		/// <summary>
		/// This runs recursively, with each pass waiting for one window to close. With three
		/// windows open it runs four passes, the last finding none. A window opened meanwhile is
		/// picked up by the next lookup.
		/// </summary>
		private IEnumerator getNextOpenedWindow()
		{
			UIRootData uiData = UIRootMngProxy.GetOpenedDataByTag("window");
			if (uiData == null)
			{
				ProcessComplete();
				yield break;
			}
			yield return b.Build(new PSgnListener<UIRootData>()
			{
				Sgn = GuiSignals.UIRootRealClose,
				checkFunc = (s =>
				{
					return s.UniKey == uiData.UniKey;
				})
			});
			
			yield return getNextOpenedWindow();
		}

		/// <summary>
		/// Logs the first window-tagged root still in InOpening, if there is one, then completes in
		/// either case.
		/// </summary>
		private void ProcessComplete()
		{
			foreach (UIRootData uiRootData in UIRootMngProxy.InOpening.Values)
			{
				if (uiRootData.HasTag("window"))
				{
					LogFacade.AppLog(1600, $"has open window={uiRootData.UniKey}");
					break;
				}
			}
			Complete();
		}
	}
}
