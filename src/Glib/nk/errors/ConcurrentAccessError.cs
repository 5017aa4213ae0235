/*
 * Exception reporting conflicting concurrent access; it carries only the given message.
 */
using System;
namespace Glib.nk.errors
{
	public class ConcurrentAccessError : Exception
	{
		public ConcurrentAccessError(string msg) : base(msg)
		{
		}
	}
}
