/*
 * Pairs an item cell with an empty-state object for one slot, and Validate requires both
 * references to be set.
 */
namespace Brirerix.gui.comp.item;

using UnityEngine;

public class CompItemPointRenderer : UIComp
{
	[SerializeField]
	public CompItemPoint StateItem;

	[SerializeField]
	public GameObject StateEmpty;

	public override void Validate()
	{
		base.Validate();

		AssertNotNull(StateItem, nameof(StateItem));
		AssertNotNull(StateEmpty, nameof(StateEmpty));
	}
}
