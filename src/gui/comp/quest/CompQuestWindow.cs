/*
 * Holds a quest window's references: left, right and complete buttons, head, award and delete
 * texts, a timer, a remove-quest item point, a character container, and task and award lists.
 */
using UnityEngine;

namespace Brirerix.gui.comp.quest
{
	using item;
	using list;

	public class CompQuestWindow : CompRoot
	{
		public GameButton BtnLeft;
		public GameButton BtnRight;

		public GameButton BtnComplete;
		public LocalizeText BtnCompleteText;

		public LocalizeText TextHead;
		public LocalizeText TextAward;

		public LocalizeText TextDeleteBtn;
		public CompTimer Timer;

		public CompItemPoint RemoveQuest;
		public GameObject CharacterContainer;
		public CompListStatic TaskList;
		public CompListStatic AwardList;
	}

}
