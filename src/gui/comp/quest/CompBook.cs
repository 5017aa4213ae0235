/*
 * Holds one text and checks it after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.quest
{
	public class CompBook : UIComp
	{
		public LocalizeText Text;

		public override void  Validate()
		{
			base.Validate();

			AssertNotNull(Text, "Text");
		}

	}

}
