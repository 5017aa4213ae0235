/*
 * Value type holding two string attributes, a count key and a case.
 */
namespace Brirerix.model.proxy.localizeText
{
    public struct LocalizeTextAttributes
    {
        public string CountKey;
        public string Case;
	}
}
