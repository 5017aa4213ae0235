/*
 * Declares the base module contract: a string id, Init, Activate and Destroy calls, and promises
 * for initialize, activate, access and ready.
 */
using org.osflash.signals;

namespace Brirerix.modules
{
	public interface IModuleAbstract
	{
		Promise InitializeSignal { get; }
		Promise ActivateSignal { get; }
        Promise AccessSignal { get; }
        Promise ReadySignal { get; }
		string Id { get; set; }

		void Destroy();
		void Init();
		void Activate();
	}
}
