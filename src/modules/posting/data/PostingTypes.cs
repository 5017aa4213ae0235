/*
 * String names for the posting kinds; note that TERRA_OPEN has the value "terra".
 */
namespace Brirerix.modules.posting.data
{
	public class PostingTypes
	{
		public const string LEVEL_UP = "level_up";
        public const string QUEST_COMPLETE = "quest_complete";
        public const string TERRA_OPEN = "terra";
        public const string USER_MESSAGE = "user_message";

        public PostingTypes()
		{
		}
	}
}
