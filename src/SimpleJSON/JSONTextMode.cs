/*
 * Chooses between compact and indented text output for JSON.
 */
namespace SimpleJSON
{
	public enum JSONTextMode
	{
		Compact,
		Indent
	}
}
