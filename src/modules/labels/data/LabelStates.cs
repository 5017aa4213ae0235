/*
 * Label state codes stored in LabelStateInfo_Base.state, plus a separate S_HELP set whose values
 * overlap the state codes, so the two sets must not be mixed.
 */
namespace Brirerix.modules.labels.data
{
	public class LabelStates
	{
		public const int NEW = 0;

		public const int HELPED_NOT_ACCEPT = 1;

		public const int HELPED_ACCEPT = 2;

		public const int CLOSED = 3;

		public const int DECLINED = 4;

		/// <summary>A label still open for help (NEW).</summary>
		public const int ACTUAL = NEW;

		public const int S_HELP_NOT_EXIST = 0;

		public const int S_HELP_DECLINE = 1;

		public const int S_HELP_ACCEPT = 2;

		public LabelStates()
		{
		}
	}
}
