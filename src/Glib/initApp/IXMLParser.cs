using Glib.xml;

namespace Glib.initApp
{
	/// <summary>
	/// Reads one loaded config file; id is the key of the file's path.
	/// </summary>
	public interface IXMLParser
	{
		void parse(XML xml, string id);
	}
}
