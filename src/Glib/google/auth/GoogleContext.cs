/*
 * Carries the IApp instance through a public field set by its creator.
 */
namespace Brirerix.Glib.google.auth
{
	public class GoogleContext
	{
		public IApp App;
	}
}
