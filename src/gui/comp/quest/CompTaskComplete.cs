/*
 * Holds a completed task's icon, icon button, description, Galka object and TextMeshPro count;
 * Validate checks the icon, description, Galka and count.
 */
using UnityEngine;
using TMPro;

namespace Brirerix.gui.comp.quest
{
	public class CompTaskComplete : UIComp
	{
		public CompImage Icon;
		public GameButton BtnIcon;
		public LocalizeText Description;
		public GameObject Galka;
		public TextMeshProUGUI Count;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Icon, "Icon");
			AssertNotNull(Description, "Description");
			AssertNotNull(Galka, "Galka");
			AssertNotNull(Count, "Count");
		}
	}
}
