/*
 * Keeps the state of the player's current quests, keyed by quest uid, next to dictionaries of
 * config data keyed by id, plus the trigger that opens quests and the time they were activated.
 * The two query methods scan CurrentQuests and ask each quest for an unchecked notification of a
 * given type, stopping at the first match.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.gui.controls.quest;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.model.proxy.quests
{
	/// <summary>
	/// The player's current quests by uid, the quest view config (titles, heroes, task icons and
	/// descriptions) and whether the quests are opened yet.
	/// </summary>
	public class QuestProxy
	{
		public Dictionary<int, QuestModel> CurrentQuests = new Dictionary<int, QuestModel>();
		public Dictionary<int, TextData> QuestHeads = new Dictionary<int, TextData>();
		public Dictionary<int, QuestHeroData> QuestHeroes = new Dictionary<int, QuestHeroData>();
		public Dictionary<int, AssetLink> TaskIcons = new Dictionary<int, AssetLink>();
		public Dictionary<int, TextData> TaskDescriptions = new Dictionary<int, TextData>();
		public TriggerInfo AccessTrigger;
		public bool IsAccessPerformed;
		public int TimestampActivate;
		public QuestListWindowData QuestListViewData;

		/// <summary>
		/// Returns true at the first quest with an unchecked notification of this type. It returns
		/// false when there are no current quests.
		/// </summary>
		public bool HasAnyUncheckNotification(int type)
		{
			foreach (QuestModel quest in CurrentQuests.Values)
				if (quest.GetAnyUncheckedNotification(type) != null) return true;
			return false;
		}

		/// <summary>
		/// Uses the same scan, but skips quests that can already complete, so their notifications
		/// don't count toward the result.
		/// </summary>
		public bool HasAnyUncheckNotificationInNotCompleteQuest(int type)
		{
			foreach (QuestModel quest in CurrentQuests.Values)
				if (!quest.CanComplete && quest.GetAnyUncheckedNotification(type) != null) return true;
			return false;
		}
	}
}
