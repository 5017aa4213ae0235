/*
 * Base for config records, giving each one an integer Id.
 */
using Glib.xml;
using Glib.utils;

namespace Brirerix.confs
{
	public class AbstractInfo
	{
		public int Id;
	}
}
