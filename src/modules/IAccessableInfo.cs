/*
 * Declares a single read-write isAccess flag.
 */
namespace Brirerix.modules
{
	public interface IAccessableInfo
	{
		bool isAccess { get; set; }
	}
}
