/*
 * Fence manager that exposes only an Init call.
 */
namespace Brirerix.objects
{
	public interface IFenceManager
	{
		void Init();
	}
}
