using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.model.proxy.quests;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Mivotix.Di;
using Glib.utils;

namespace Brirerix.controller.quests
{
    /// <summary>
    /// Completes a finished quest, credits its awards and removes it from the current quests.
    /// </summary>
    public class CmdQuestComplete : ICommand
    {
        [Mivotix.Di.Inject]
        public QuestProxy QuestProxy;

        [Mivotix.Di.Inject]
        public QuestSignals QuestSignals;

        [Mivotix.Di.Inject]
        public INetBridge_Quests Srv;

        [Mivotix.Di.Inject]
        public IDropCmds Drop;

        [Mivotix.Di.Inject]
        public QuestCmds Cmds;

        [Mivotix.Di.Inject]
        public IResourceCmds ResourceCmds;

        [Mivotix.Di.Inject]
        public DropCallDataFactory DropCallDataFactory;

        int _uid = -1;

        public CmdQuestComplete() { }

        public CmdQuestComplete Init(int uid)
        {
            _uid = uid;
            return this;
        }

        public void execute()
        {
            // A uid of -1 means Init was never called.
            if (_uid < 0) return;

            var quest = QuestProxy.CurrentQuests.Get(_uid);

            if (quest == null || !quest.CanComplete) return;

            var notes = quest.GetAnyUncheckedNotification(QuestNotificationType.QuestReady);

            // Any unchecked quest-ready note is acknowledged before the quest is removed.
            if (notes != null) Cmds.CheckNotification(_uid, notes);

            Srv.CompleteQuest(_uid);
            ResourceCmds.Process(quest.Awards);
            Drop.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.MoneyAward, quest.Awards));
            // Removed after the awards are read from it, then listeners are told by uid.
            QuestProxy.CurrentQuests.Remove(_uid);
            QuestSignals.QuestCompleted.dispatch(_uid);
        }
    }
}
