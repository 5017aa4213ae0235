using Glib.utils.commands;
using Brirerix.model.proxy.quests;
using Mivotix.Di;
using Brirerix.controller.quests.algorithms;

namespace Brirerix.controller.quests
{
    /// <summary>
    /// Adds a received quest to the current quests and announces it.
    /// </summary>
    public class CmdQuestReceive : ICommand
    {
        [Mivotix.Di.Inject]
        public QuestProxy QuestProxy;

        [Mivotix.Di.Inject]
        public QuestSignals QuestSignals;

        [Mivotix.Di.Inject]
        public QuestViewInfoGenerator questViewInfoGenerator;

        QuestModel _quest;

        public CmdQuestReceive() { }

        public ICommand Init(QuestModel quest)
        {
            _quest = quest;
            return this;
        }

        public void execute()
        {
            if (_quest == null) return;
            // View info is generated before the quest is added, so listeners of the signals below
            // see it filled in.
            questViewInfoGenerator.GenerateQuestInfo(_quest);
            QuestProxy.CurrentQuests.Add(_quest.Uid, _quest);
            var notification = _quest.GetAnyUncheckedNotification(QuestNotificationType.QuestAdded);

            // The notification signal goes out before QuestAdded, and only when there is an
            // unchecked added-note.
            if (notification != null)
            {
                QuestSignals.AddNotification.dispatch(_quest.Uid, notification);
            }

            QuestSignals.QuestAdded.dispatch(_quest.Uid);
        }
    }
}
