/*
 * Waits until the UI root with the given key has really closed. If its data is not open when
 * Execute runs, the process completes immediately.
 */
using System.Collections;
using Brirerix.gui;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
	public class PUIRootRealClosed : AsyncProccess
	{
		[Inject]
		public ProccessBuilder ProccessBuilder;
		[Inject]
		public GuiSignals GuiSignals;
		[Inject]
		public UIRootMngProxy UIRootMngProxy;

		private string _unikey;

		public PUIRootRealClosed(string unikey)
		{
			_unikey = unikey;
		}

		public override IEnumerator Execute()
		{
			// The process waits on UIRootRealClose only while the data counts as open, and only a
			// matching UniKey ends the inner listener.
			if (UIRootMngProxy.IsDataOpen(_unikey))
			{
				yield return ProccessBuilder.Build(new PSgnListener<UIRootData>()
				{
					Sgn = GuiSignals.UIRootRealClose,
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
