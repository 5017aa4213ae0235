/*
 * Pairs two item cells, a key and an item. Validate runs the base checks and then requires both to
 * be assigned.
 */
using UnityEngine;

namespace Brirerix.gui.comp.item;

[AddComponentMenu("Game/CompItemPointWithKey")]
public class CompItemPointWithKey : UIComp
{
	[SerializeField]
	public CompItemPoint Key;

	[SerializeField]
	public CompItemPoint Item;

	public override void Validate()
	{
		base.Validate();
		AssertNotNull(Key, nameof(Key));
		AssertNotNull(Item, nameof(Item));
	}
}
