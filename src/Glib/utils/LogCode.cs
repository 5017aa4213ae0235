using Brirerix.logSystem.data;

namespace Brirerix.Glib.utils
{
	/// <summary>
	/// Log codes raised by the library code; the number is the code shown in the log.
	/// </summary>
	public static class LogCode
	{
		public const int _420_SPINE_INVALID_ANIMATION_NAME = ErrorCode.AnimationNotFound;
	}
}
