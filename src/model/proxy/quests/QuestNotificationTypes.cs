/*
 * Integer codes for quest notification kinds: added, task complete and ready.
 */
namespace Brirerix.model.proxy.quests
{
    public class QuestNotificationTypes
    {
        public static int QuestAdded = 0;
        public static int TaskComplete = 1;
        public static int QuestReady = 2;
    }
}
