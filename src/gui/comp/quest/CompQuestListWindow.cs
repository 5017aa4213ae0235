/*
 * Holds a quest list window's grid, head text and CompBook; Validate checks all three after the
 * base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.quest
{
	using Brirerix.gui.comp.list;

	
	public class CompQuestListWindow : CompRoot
		{
			public CompGrid List;

			public LocalizeText Head;

			public CompBook Book;

			public override void Validate()
			{
				base.Validate();
				AssertNotNull(List, "List");
				AssertNotNull(Head, "Head");
				AssertNotNull(Book, "Book");
			}
		}

}
