/*
 * Holds the Ready, Proccess and Empty state objects of a quest task; Validate checks all three
 * after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.quest
{
	public class CompQuestTask : UIComp
	{
		public UnityEngine.GameObject Ready;
		public UnityEngine.GameObject Proccess;
		public UnityEngine.GameObject Empty;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Ready, "Ready");
			AssertNotNull(Proccess, "Proccess");
			AssertNotNull(Empty, "Empty");

		}
	}
}
