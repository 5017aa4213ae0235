using System.Xml;
using Glib.xml;

namespace Glib.utils.loader
{
    /// <summary>
    /// Loads an XML file; Result is its root element, null when the file failed to load or parse.
    /// </summary>
    public class XMLLoader : TextFileLoader
    {
        public XML Result;

        protected override void parseResult(string result)
        {
            var document = new XmlDocument();
            try
            {
                document.LoadXml(result);
            }
            catch (XmlException e)
            {
                fail(e.Message);
                return;
            }
            Result = new XML(document.DocumentElement);
        }

        public override void reset()
        {
            base.reset();
            Result = null;
        }
    }
}
