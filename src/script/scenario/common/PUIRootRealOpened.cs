/*
 * Waits in two stages until the UI root with the given key is open and its mediator initialized.
 * First it waits for the open-end signal if the mediator is not yet open. Then it waits for the
 * mediator's Inited signal if the mediator is not yet inited.
 */
using System.Collections;
using Brirerix.gui;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.logSystem;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
	public class PUIRootRealOpened : AsyncProccess
	{
		[Inject]
		public ProccessBuilder ProccessBuilder;
		[Inject]
		public GuiSignals GuiSignals;
		[Inject]
		public UIRootMngProxy UIRootMngProxy;

		private string _unikey;

		public PUIRootRealOpened(string unikey)
		{
			_unikey = unikey;
		}

		public override IEnumerator Execute()
		{
			// This checks mediator openness rather than data openness, so it waits for the end of
			// opening, not its start.
			if (!UIRootMngProxy.IsMediatorOpen(_unikey))
			{
				yield return ProccessBuilder.Build(new PSgnListener<UIRootData>()
				{
					Sgn = GuiSignals.UIRootOpenEnd,
					checkFunc = (s =>
					{
						return s.UniKey == _unikey;
					})
				});
			}
			// Initialization is checked separately because an open mediator may not be inited yet;
			// if IsInited is already true, the second wait is skipped.
			IUiRootMediator mediator = UIRootMngProxy.GetMediator(_unikey);
			if (!mediator.IsInited)
			{
				yield return ProccessBuilder.Build(new PSgnListener()
				{
					OnceSgn = mediator.Inited
				});
			}
			Complete();
		}
	}
}
