/*
 * Holds a timer, a hero image and a static list for a quest in its normal state; Validate checks
 * all three.
 */
using UnityEngine;

namespace Brirerix.gui.comp.quest
{
	using Brirerix.gui.comp.list;

	
	public class CompQuestStateNormal : UIComp
		{
			public CompTimer Timer;
			
			public CompImage Hero;

			public CompListStatic List;

			public override void Validate()
			{
				base.Validate();

				AssertNotNull(Timer, "Timer");
				AssertNotNull(Hero, "Hero");
				AssertNotNull(List, "List");
			}
		}

}
