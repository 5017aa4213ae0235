/*
 * Registers and unregisters object models with a modification manager.
 */
namespace Brirerix.objects
{
	public interface IObjectModificationManager
	{
		void Register( BrirerixObjectModel objectModel );
		void Unregister( BrirerixObjectModel objectModel );
	}
}
