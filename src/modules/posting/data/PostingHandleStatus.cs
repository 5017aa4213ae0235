/*
 * Integer codes stored in PostingHistoryModel.status and written to the buffer as one byte.
 */
namespace Brirerix.modules.posting.data {
	public class PostingHandleStatus
	{
		public const int COMPLETE = 1;
		public const int DECLINE = 0;
		public const int AUTO_DECLINE = 2;

	}
}
