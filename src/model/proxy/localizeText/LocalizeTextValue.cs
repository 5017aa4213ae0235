/*
 * Value type holding a text value and optional attributes keyed by parameter name.
 */
using System.Collections.Generic;

namespace Brirerix.model.proxy.localizeText
{
    public struct LocalizeTextValue
    {
        public string Value;

		public Dictionary<string, LocalizeTextAttributes?> InParams;
    }
}
