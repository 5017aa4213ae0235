/*
 * Contract to parse one JSON string, with an optional id that defaults to null.
 */
namespace Glib.initApp
{
	public interface IJsonParser
	{
		void parse(string jsonString, string id = null);
	}
}
