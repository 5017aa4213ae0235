/*
 * Exposes a single read-only url string.
 */
namespace Brirerix.utils
{
	public interface IUrl {
		string url { get; }
	}
}
