/*
 * Extends IGameModule with a settable isAccess flag.
 */
namespace Brirerix.modules
{
	public interface IGameAccessableModule : IGameModule, IModuleAbstract
	{
		bool isAccess { get; set; }
	}
}
