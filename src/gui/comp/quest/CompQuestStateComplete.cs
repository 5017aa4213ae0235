/*
 * Holds a text and a hero image for a completed quest; Validate checks both.
 */
using UnityEngine;

namespace Brirerix.gui.comp.quest
{
	public class CompQuestStateComplete : UIComp
	{
		public LocalizeText Text;

		public CompImage Hero;

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(Text, "Text");
			AssertNotNull(Hero, "Hero");
		}

	}
}
