/*
 * Extends IModuleAbstract with ready, initialized, activated, enabled and locked flags, signals
 * for enabled and lock changes, an InitComplete call and a ConcurrentLock getter.
 */
using Glib.utils;
using Brirerix.modules;
using org.osflash.signals;

namespace Brirerix.modules
{
	public interface IGameModule : IModuleAbstract
	{
		Signal IsEnabledChangeSignal { get; }
		Signal<bool> IsLockedChangeSignal { get; }

		bool IsReady { get; }
		bool IsInitialized { get; }
		bool IsActivated { get; }
		bool IsEnabled { get; }
		bool IsLocked { get; }
		void InitComplete();
		ConcurrentLock GetLock();
	}
}
