/*
 * Holds the Empty, Normal and Ready state objects of a quest renderer; Validate checks all three.
 */
using UnityEngine;

namespace Brirerix.gui.comp.quest
{
	public class CompQuestRenderer : UIComp
	{
		public GameObject Empty;
		public GameObject Normal;
		public GameObject Ready;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Ready, "Ready");
			AssertNotNull(Normal, "Normal");
			AssertNotNull(Empty, "Empty");
		}
	}
}
