/*
 * Value type for a localized text parameter: a key, a simple value, a link with optional
 * attributes, and nested parameters of the same type. The Dictionary is what allows it to nest.
 */
using System.Collections.Generic;

namespace Brirerix.model.proxy.localizeText
{
    public struct LocalizeTextInParams
    {
		public string Key;

		public string SimpleValue;

		public string Link;

		public LocalizeTextAttributes? LinkAttributes;

		public Dictionary<string, LocalizeTextInParams?> LinkParams;
    }
}
