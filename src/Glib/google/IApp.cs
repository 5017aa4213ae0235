using org.osflash.signals;

namespace Brirerix.Glib.google
{
	/// <summary>
	/// The application as the Google layer sees it: whether it is in front, and its pause and frame
	/// signals.
	/// </summary>
	public interface IApp
	{
		bool IsActive();
		Signal OnActiveChanged { get; }
		Signal OnUpdate { get; }
	}
}
