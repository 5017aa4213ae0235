/*
 * Declares switching between string-named states, with the current state, its UIMediator, and a
 * completion signal.
 */
using Brirerix.gui.controls;
using org.osflash.signals;

namespace Brirerix.gui.core
{
	public interface IMonoStates
	{
		void ChangeState (string state);

		string CurrentState { get; }

		UIMediator CurrentStateUiMediator { get; }

		Signal StateGameObjectComplete { get; }
	}
}
