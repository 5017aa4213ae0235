using Glib.utils.commands;
using Brirerix.model.proxy.quests;
using Brirerix.net.bridge;
using Mivotix.Di;
using Glib.utils;

namespace Brirerix.controller.quests
{
    /// <summary>
    /// Marks a quest notification as seen both locally and on the server.
    /// </summary>
    public class CmdQuestCheckNotification : ICommand
    {
        [Mivotix.Di.Inject]
        public INetBridge_Quests Srv;
        [Mivotix.Di.Inject]
        public QuestSignals QuestSignals;

        [Mivotix.Di.Inject]
        public QuestProxy QuestProxy;

        QuestNotification _note;
        int _questUid;

        public CmdQuestCheckNotification() { }

        public void execute()
        {
            // The note must be given through Init before execute runs.
            _note.Checked = true;
            Srv.CheckNotification(_questUid, _note.Type, _note.TaskIndex);

            // Acknowledging a quest-ready note also acknowledges every unchecked task-complete
            // note of that quest.
            if (_note.Type == QuestNotificationType.QuestReady)
            {
                var activeQuest = QuestProxy.CurrentQuests.Get(_questUid);
                var taskCompanes = activeQuest.GetAllUncheckedNotification(QuestNotificationType.TaskComplete);
                foreach (var taskCompanes_note in taskCompanes)
                {
                    taskCompanes_note.Checked = true;
                    Srv.CheckNotification(_questUid, taskCompanes_note.Type, taskCompanes_note.TaskIndex);
                }
            }

            QuestSignals.CheckNotification.dispatch(_questUid, _note);
        }

        public ICommand Init(int questUid, QuestNotification note)
        {
            _questUid = questUid;
            _note = note;
            return this;
        }
    }
}
