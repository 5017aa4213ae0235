/*
 * Holds the shared signals that quest commands and services use to reach each other. It has two
 * promises, for init and for access, and signals carrying a quest uid together with a task index,
 * a task model or a notification.
 */
using Brirerix.model.proxy.quests;
using org.osflash.signals;

namespace Brirerix.controller.quests
{
	public class QuestSignals
	{
		public Promise Inited = new Promise();

		public Promise AccessPerformed = new Promise();

		public Signal<int> QuestAdded = new Signal<int>();

		public Signal<int, int> TaskProgress = new Signal<int, int>();

		public Signal<int, QuestTaskModel> TaskReady = new Signal<int, QuestTaskModel>();

		public Signal<int, QuestNotification> AddNotification = new Signal<int, QuestNotification>();

		public Signal<int, QuestNotification> CheckNotification = new Signal<int, QuestNotification>();

		public Signal<int> QuestReady = new Signal<int>();

		public Signal<int> QuestCompleted = new Signal<int>();
	}
}
