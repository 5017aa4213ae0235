/*
 * Builds a ConditionsGroup from either an XML node or a condition string.
 */
using Glib.xml;

namespace Brirerix.conditions
{
	public interface IConditionsFactory
	{
		ConditionsGroup fromXML(XML xml);
		ConditionsGroup fromString(string conditions);
	}
}
