/*
 * String keys for object script entries: add, replace, a second replace, remove, and actions run
 * before or after.
 */
namespace Brirerix.gameObjs
{
	public class ObjectKeys
	{
		public const string SCRIPT_ADD = "add";
		public const string SCRIPT_REPLACE = "replace";
		public const string SCRIPT_REPLACE2 = "replace2";
		public const string SCRIPT_REMOVE = "remove";
		public const string SCRIPT_PRE_ACTION = "preAction";
		public const string SCRIPT_POST_ACTION = "postAction";
	}
}
