/*
 * Applies a progress delta to one task of a current quest and announces the results in a fixed
 * order. The quest is looked up by uid and the task by index, and nothing happens if either is
 * missing. After progress changes, TaskProgress fires. If the task can then complete, a
 * TaskComplete notification is stored and announced, then TaskReady fires. If the whole quest can
 * also complete, a QuestReady notification and signal follow.
 */
using Glib;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy.quests;
using Brirerix.net;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.quests
{
	public class CmdQuestUpdate : ICommand
	{
		[Inject]
		public QuestSignals QuestSignals;

		[Inject]
		public QuestProxy QuestProxy;

		[Inject]
		public IServerTime ServerTime;

		private int _questUid;

		private int _taskIndex;

		private int _delta;

		public CmdQuestUpdate Init(int uid, int taskIndex, int delta)
		{
			_questUid = uid;
			_taskIndex = taskIndex;
			_delta = delta;
			return this;
		}

		public void execute()
		{
			QuestModel questModel = QuestProxy.CurrentQuests.Get(_questUid);
			// A missing quest short-circuits to a null task, so the single check below covers both
			// lookups.
			QuestTaskModel questTaskModel = ((questModel == null) ? null : questModel.GetTask(_taskIndex));
			if (questTaskModel == null)
			{
				return;
			}
			// The delta is added as given, so a negative delta lowers progress.
			questTaskModel.Progress += _delta;
			QuestSignals.TaskProgress.dispatch(questModel.Uid, _taskIndex);
			if (Settings.USE_LOG)
			{
				Debug.Log((object)("Quest Task Progress: " + questModel.Uid + "/" + _taskIndex));
			}
			if (questTaskModel.CanComplete)
			{
				QuestNotification questNotification = new QuestNotification
				{
					Type = QuestNotificationType.TaskComplete,
					Timestamp = ServerTime.CurrentTime,
					TaskIndex = _taskIndex
				};
				// The notification is added to the quest before AddNotification fires, so
				// listeners already find it in Notifications.
				questModel.Notifications.Add(questNotification);
				QuestSignals.AddNotification.dispatch(_questUid, questNotification);
				QuestSignals.TaskReady.dispatch(questModel.Uid, questTaskModel);
				if (Settings.USE_LOG)
				{
					Debug.Log((object)("Quest Task Ready: " + questModel.Uid + "/" + _taskIndex));
				}
				if (questModel.CanComplete)
				{
					questNotification = new QuestNotification
					{
						Type = QuestNotificationType.QuestReady,
						Timestamp = ServerTime.CurrentTime
					};
					questModel.Notifications.Add(questNotification);
					QuestSignals.AddNotification.dispatch(_questUid, questNotification);
					QuestSignals.QuestReady.dispatch(questModel.Uid);
					if (Settings.USE_LOG)
					{
						Debug.Log((object)("Quest Ready: " + questModel.Uid));
					}
				}
			}
		}
	}
}
