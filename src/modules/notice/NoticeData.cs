/*
 * Holds one notice: its type, target id, count and a uid derived from type and target.
 */
namespace Brirerix.modules.notice
{
	public class NoticeData
	{
		public int							type;
		public int							targetId;
		public int							count;

		public virtual int uid { get { return type * 10000 + targetId; } }
	}
}
