/*
 * Exception for calls to a method meant to be overridden; null message falls back to default text.
 */
using System;

namespace Glib.nk.errors
{
	public class AbstractMethodError : Exception
	{
		public AbstractMethodError(string message) : base(message != null ? message : "Abstract method invocation.")
		{
		}

		public AbstractMethodError() : this(null)
		{
		}
	}
}
