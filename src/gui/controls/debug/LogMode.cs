/*
 * Lists two log modes, LastLine and StackTrace, with LastLine as zero.
 */
namespace Brirerix.gui.controls.debug
{
	public enum LogMode
	{
		LastLine,
		StackTrace
	}
}
