/*
 * Holds an in-progress task's icon, icon button, description, TextMeshPro count and search button;
 * Validate checks the icon, description, search button and count.
 */
using UnityEngine;
using TMPro;

namespace Brirerix.gui.comp.quest
{
	public class CompTaskProgress : UIComp
	{
		public CompImage Icon;
		public GameButton BtnIcon;
		public LocalizeText Description;
		public TextMeshProUGUI Count;
		public GameButton BtnSearch;

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(Icon, "Icon");
			AssertNotNull(Description, "Description");
			AssertNotNull(BtnSearch, "BtnSearch");
			AssertNotNull(Count, "Count");
		}
	}
}
