/*
 * Defines notification type ids 0 to 2 and the notification record. TaskIndex defaults to -1 until
 * read.
 */
namespace Brirerix.model.proxy.quests
{
    public class QuestNotificationType
    {
        public static int QuestAdded = 0;
        public static int TaskComplete = 1;
        public static int QuestReady = 2;
    }

    public class QuestNotification
    {
        public int Timestamp;
        public int Type;
        public bool Checked;
        public int TaskIndex = -1;
    }
}
