/*
 * Records each "bundle" name from the XML in BundleVariants.BundleVariantsMap, mapped to itself.
 * Repeated names just overwrite the same entry.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.gui.utils;

namespace Brirerix.confs.parsers
{
	/// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class ParserBundleVariants : IXMLParser
	{
		public void parse(XML xml, string id)
		{
            foreach (XML x in xml.GetChildren("item"))
            {
				string bundleName = x.GetAttribute("bundle");
                BundleVariants.BundleVariantsMap[bundleName] = bundleName;
            }
		}
	}
}
