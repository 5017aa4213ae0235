/*
 * Turns interaction for a linked UI object on or off, once that object's registration state allows
 * it. PUIRegistered or PUIUnRegistered serves as the wait step.
 */
using System.Collections;
using Brirerix.gui.core;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.proccess.ui
{
	public class UIChangeInteractiveByLink : AsyncProccess
	{
		[Inject]
		public ProccessBuilder b;
		[Inject]
		public UIInteractiveSystem UIInteractive;

		private bool _interactive;
		private string _link;

		public UIChangeInteractiveByLink(bool interactive, string link)
		{
			_link = link;
			_interactive = interactive;
		}

		public override IEnumerator Execute()
		{
			// Enabling waits for the link to be registered before AddInteractive. Disabling waits
			// for it to be unregistered before RemoveInteractive. Either call is delayed until
			// that wait completes.
			if (_interactive)
			{
				yield return b.Build(new PUIRegistered(_link));
				UIInteractive.AddInteractive(_link);
			}
			else
			{
				yield return b.Build(new PUIUnRegistered(_link));
				UIInteractive.RemoveInteractive(_link);
			}
			Complete();
		}
	}
}
