/*
 * Exception for operations that are not supported; null message falls back to default text.
 */
using System;

namespace Glib.nk.errors
{
	public class UnsupportedOperationError : Exception
	{
		public UnsupportedOperationError(string msg) : base((msg != null) ? msg : "Unsupported operation")
		{
		}

		public UnsupportedOperationError() : this(null)
		{
		}
	}
}
