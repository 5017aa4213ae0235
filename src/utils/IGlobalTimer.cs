/*
 * Exposes tick and frame signals plus an Update method.
 */
using org.osflash.signals;
namespace Brirerix.utils {
	
	public interface IGlobalTimer
	{
		Signal onTick { get; }
		Signal onFrame { get; }
		
		void Update();
	}
}
