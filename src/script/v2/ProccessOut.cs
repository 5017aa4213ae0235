/*
 * String outcomes of a process: complete, restart or fail.
 */
namespace Brirerix.script.v2
{
	public static class ProccessOut
	{
		public const string COMPLETE = "complete";
		public const string RESTART = "restart";
		public const string FAIL = "fail";
	}
}
