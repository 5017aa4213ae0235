/*
 * View data for the quest list window: localized head and book-condition texts, plus the current
 * quests from QuestProxy with next and previous lookups that wrap around.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.quests;
using Mivotix.Di;

namespace Brirerix.gui.controls.quest
{
	public class QuestListWindowData
	{
		[Inject] public QuestProxy Proxy;
		public TextData BookCondition = LocalizeTextUtils.GetUITextData("WindowQuestList.BookCondition");
		public TextData Head = LocalizeTextUtils.GetUITextData("WindowQuestList.Head");
		
		/// <summary>
		/// Each read builds a new list from the proxy dictionary's values, so the order follows
		/// that dictionary's enumeration.
		/// </summary>
		public List<QuestModel> QuestList
		{
			get { return Proxy.CurrentQuests.Values.ToList(); }
		}
		
		/// <summary>
		/// Returns the quest after the match and wraps from last to first: for A, B, C, the uid of
		/// C gives A. An unknown uid or an empty list gives null.
		/// </summary>
		public QuestModel GetNextQuest(int currentQuestUId)
		{
			for (int i = 0; i < QuestList.Count; i++)
			{
				QuestModel item = QuestList[i];
				if (item.Uid == currentQuestUId)
				{
					if (i < QuestList.Count - 1)
					{
						return QuestList[i + 1];
					}
					else
					{
						return QuestList[0];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the quest before the match and wraps from first to last: for A, B, C, the uid of
		/// A gives C. An unknown uid gives null.
		/// </summary>
		public QuestModel GetPrevQuest(int currentQuestUId)
		{
			for (int i = 0; i < QuestList.Count; i++)
			{
				QuestModel item = QuestList[i];
				if (item.Uid == currentQuestUId)
				{
					if (i > 0)
					{
						return QuestList[i - 1];
					}
					else
					{
						return QuestList[QuestList.Count - 1];
					}
				}
			}

			return null;
		}
	}
}
