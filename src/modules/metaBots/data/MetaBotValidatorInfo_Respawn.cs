/*
 * Adds min and max bounds to the base validator data, read from XML attributes and set to 0 when
 * absent.
 */
using Glib.xml;

namespace Brirerix.modules.metaBots.data
{
public class MetaBotValidatorInfo_Respawn:MetaBotValidatorInfo_Base

{
	public int min;
	public int max;
	public MetaBotValidatorInfo_Respawn ()
	{
	}
	public override void parse (XML xml)
	{
		base.parse (xml);
		min = xml.GetAttributeInt ("min",0);
		max = xml.GetAttributeInt ("max",0);
	}
}
}
