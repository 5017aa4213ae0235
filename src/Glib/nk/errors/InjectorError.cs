using System;
namespace Glib.nk.errors
{
	/// <summary>
	/// Raised by the injector when a type cannot be built or filled; the cause is kept as the inner
	/// exception.
	/// </summary>
	public class InjectorError : Exception
	{
		public InjectorError(string msg, Exception cause = null) : base(msg, cause)
		{
		}
	}
}
