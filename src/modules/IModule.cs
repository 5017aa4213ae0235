/*
 * Extends IModuleAbstract with a B_Composite, a ModuleStates value, an access flag, and ready and
 * initComplete calls.
 */
using Glib.behavior;
using org.osflash.signals;

namespace Brirerix.modules
{
	public interface IModule : IModuleAbstract
	{
		B_Composite bc { get; }

		ModuleStates ModuleState { get; }

		bool isAccessed { get; set; }

		void ready();
		void initComplete();
	}
}
