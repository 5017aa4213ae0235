/*
 * Builds item access rules from XML and adds each one to IItemInfoProvider. Every "item" element
 * becomes an ItemAccessInfo holding a target, an optional limit and condition groups keyed by
 * name. The start level is taken from the group keyed "base".
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.conditions;
using Brirerix.conditions.req;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
	/// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class ItemAccessInfoParser : IXMLParser
	{
		[Inject]
		public IItemInfoProvider info; 

		[Inject]
		public IConditionsFactory conditions;

		public virtual void parse(XML xml, string id)
		{
			foreach(XML x in xml.GetChildren("item"))
			{
				ItemAccessInfo i = _parseItem(x);
				info.Add(i);
			}
		}

		private ItemAccessInfo _parseItem(XML xml)
		{
			ItemAccessInfo i = new ItemAccessInfo();
			i.Target = xml.GetAttribute("target", null);
			// Limit is assigned only when the attribute exists; otherwise it keeps the
			// ItemAccessInfo default.
			if(xml.HasAttribute("limit"))
				i.Limit = xml.GetAttributeInt("limit");

			foreach(XML x in xml.GetChildren("c"))
			{
				string key = x.GetAttribute("key", null);
				ConditionsGroup cond = conditions.fromXML(x);
				// Each "c" child is a separate condition group. A repeated key replaces the
				// earlier group, and a missing key gives a null key.
				i.conditions[key] = cond;
			}

			ConditionsGroup baseCond = i.getCondition("base");

			// Items without a "base" group keep the default StartLevel; otherwise it is the
			// minimum level required by that group.
			if(baseCond != null)
			{
				i.StartLevel = RequimentUtils.getMinLevel(baseCond);
			}

			return i;
		}

	}
}
