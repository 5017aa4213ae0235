/*
 * Item cell that adds a localized text for a bonus count.
 */
namespace Brirerix.gui.comp.item;

using UnityEngine;

public class CompItemPointWithBonus : CompItemPoint
{
	[SerializeField]
	public LocalizeText TxtBonusCount;
}
