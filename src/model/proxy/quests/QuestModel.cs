/*
 * Models a quest with its tasks, awards and notifications, and parses it from a ByteArray.
 * QuestModelFactory reads the uid, then tasks through CreateQuestTaskFromBuffer, then awards
 * through ItemUtils.fromBuffer, then title and view indexes, then notifications. This read order
 * is the buffer layout, so each field must be read in exactly this sequence. The isNew flag
 * decides whether task progress is present.
 */
using System.Linq;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.quests;
using UnityEngine;

namespace Brirerix.model.proxy.quests
{
	public class QuestModel
	{
		public int Uid;
		public System.Collections.Generic.List<QuestTaskModel> Tasks;
		public TextData QuestHead;
		public int TitleIndex;
		public int ViewIndex;
		public bool ViewInfoChanged;
		public System.Collections.Generic.List<Brirerix.items.ItemPoint> Awards;
		
		public QuestHeroData Hero;

		public System.Collections.Generic.List<QuestNotification> Notifications = new System.Collections.Generic.List<QuestNotification>();

		/// <summary>
		/// TrueForAll is true for an empty list, so a quest with no tasks can complete. Tasks must
		/// be set first or this throws.
		/// </summary>
		public bool CanComplete => Tasks.TrueForAll(task => task.CanComplete);

		public QuestTaskModel GetTask(int index)
		{
			// Returns null when no task has that index.
			return Tasks.Find(task => task.Index == index);
		}

		public QuestNotification GetTaskCompleteUncheckedNotification(int index)
		{
			// Picks the first unchecked TaskComplete notification for this task index, in list
			// order, or null.
			var notifications = Notifications.Where(x => x.Type == QuestNotificationType.TaskComplete && !x.Checked && x.TaskIndex == index).ToArray();
			return notifications.Length > 0 ? notifications.First() : null;
		}

		public QuestNotification GetAnyUncheckedNotification(int type)
		{
			var notifications = Notifications.Where(x => x.Type == type && !x.Checked).ToArray();
			return notifications.Length > 0 ? notifications.First() : null;
		}

		public QuestNotification[] GetAllUncheckedNotification(int type)
		{
			return Notifications.Where(x => x.Type == type && !x.Checked).ToArray();
		}
	}

	public class QuestModelFactory
	{
		public QuestModel CreateQuestModelFromByteArray(ByteArray buffer, bool isNew = true)
		{
			// A null or exhausted buffer yields null rather than an empty quest.
			if (buffer == null || buffer.BytesAvailable == 0)
			{
				return null;
			}

			QuestModel qm = new QuestModel();
			qm.Uid = buffer.ReadInt();
			qm.Tasks = new System.Collections.Generic.List<QuestTaskModel>();
			qm.Awards = new System.Collections.Generic.List<Brirerix.items.ItemPoint>();

			// Each list is prefixed by a byte count, and a count of zero or less reads no entries.
			int len = buffer.ReadByte();

			for (; len > 0; len--)
			{
				// Tasks are stamped with the quest's uid because the task layout itself does not
				// carry it.
				QuestTaskModel qt = CreateQuestTaskFromBuffer(buffer, isNew);
				qt.QuestUid = qm.Uid;
				qm.Tasks.Add(qt);
			}

			len = buffer.ReadByte();
			for (; len > 0; len--)
			{
				qm.Awards.Add(Brirerix.items.ItemUtils.fromBuffer(buffer));
			}

			qm.TitleIndex = buffer.ReadShort();
			qm.ViewIndex = buffer.ReadShort();
			
			len = buffer.ReadByte();
			for (; len > 0; len--)
			{
				qm.Notifications.Add(QuestNotificationFromBuffer(buffer));
			}
            
			return qm;
		}

		public QuestTaskModel CreateQuestTaskFromBuffer(ByteArray buffer, bool isNew = true)
		{
			if (buffer == null || buffer.BytesAvailable == 0)
			{
				return null;
			}

			QuestTaskModel qt = new QuestTaskModel();
			qt.Id = buffer.ReadInt();
			qt.Index = buffer.ReadByte();
			qt.Type = buffer.ReadByte();
			qt.Count = buffer.ReadInt();
			
			int len = buffer.ReadByte();


			// The int list fills Targets for CROPS, PRODUCTS, PRODUCTS_ALL and ARTEFACTS_NOT_SET,
			// and Groups for the matching group types. For example, a CROPS task with a count of 2
			// reads two ints into Targets and leaves Groups unset.
			if (len > 0)
			{
				switch (qt.Type) {
					case QuestTaskType.CROPS:
					case QuestTaskType.PRODUCTS:
					case QuestTaskType.PRODUCTS_ALL:
					case QuestTaskType.ARTEFACTS_NOT_SET:
						qt.Targets = list(len, buffer);
						break;
					case QuestTaskType.CROPS_GROUP:
					case QuestTaskType.PRODUCTS_GROUP:
					case QuestTaskType.PRODUCTS_GROUP_ALL:
					case QuestTaskType.ARTEFACTS_GROUP:
						qt.Groups = list(len, buffer);
						break;
				}
			}
			
			// New quests carry no progress field, so Progress starts at 0. Otherwise a trailing
			// int is read, and passing the wrong isNew shifts every later read.
			qt.Progress = isNew ? 0 : buffer.ReadInt();
			return qt;
		}

		private System.Collections.Generic.List<int> list(int len, ByteArray buffer) {
			var result = new System.Collections.Generic.List<int>();
			for (; len > 0; len--)
			{
				result.Add(buffer.ReadInt());
			}

			return result;
		}

		public QuestNotification QuestNotificationFromBuffer(ByteArray buffer)
		{
			var notification = new QuestNotification();
			// Notification layout: timestamp int, type byte, checked flag, task index byte.
			notification.Timestamp = buffer.ReadInt();
			notification.Type = buffer.ReadByte();
			notification.Checked = buffer.ReadBoolean();
			notification.TaskIndex = buffer.ReadByte();

			return notification;
		}
	}
}
