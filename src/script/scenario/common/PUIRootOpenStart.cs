/*
 * Waits until the UI root with the given key has started opening. It completes at once if
 * UIRootMngProxy already reports that root's data as open.
 */
using System.Collections;
using Brirerix.gui;
using Brirerix.script.v2;
using Mivotix.Di;
using Brirerix.gui.core;
using Brirerix.logSystem;
using Brirerix.script.core;
using Brirerix.gui.controls;

namespace Brirerix.script.scenario.common
{
	public class PUIRootOpenStart : AsyncProccess
	{
		[Inject]
		public ProccessBuilder ProccessBuilder;
		[Inject]
		public GuiSignals GuiSignals;
		[Inject]
		public UIRootMngProxy UIRootMngProxy;

		private string _unikey;

		public PUIRootOpenStart(string unikey)
		{
			_unikey = unikey;
		}

		public override IEnumerator Execute()
		{
			// Otherwise it listens to UIRootOpenStart. Signals carrying other keys fail checkFunc
			// and leave the listener waiting.
			if (!UIRootMngProxy.IsDataOpen(_unikey))
			{
				yield return ProccessBuilder.Build(new PSgnListener<UIRootData>()
				{
					Sgn = GuiSignals.UIRootOpenStart,
					checkFunc = (s =>
					{
						return s.UniKey == _unikey;
					})
				});
			}
			Complete();
		}
	}
}
