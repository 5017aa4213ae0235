/*
 * Holds a plain UI Image named Galka and a task icon; Validate checks both after the base checks.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.quest
{
	public class CompQuestTaskItem : UIComp
	{
		public Image Galka;
		public CompImage TaskIcon;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Galka, "Galka");
			AssertNotNull(TaskIcon, "TaskIcon");

		}
	}
}
