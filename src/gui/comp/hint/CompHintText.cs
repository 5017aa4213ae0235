/*
 * Hint view with a localized heading and description, an arrows component and a GameObject, and
 * validation that extends the base checks.
 */
namespace Brirerix.gui.comp.hint;

using UnityEngine;

public class CompHintText : CompRoot
{
	[SerializeField]
	public LocalizeText Head;

	[SerializeField]
	public LocalizeText Description;

	[SerializeField]
	public CompArrows8 CompArrows8;

	[SerializeField]
	public GameObject TrueSizeObject;

	public override void Validate()
	{
		base.Validate();

		// Head and Description are not asserted, so only these two references must be assigned.
		AssertNotNull(CompArrows8, nameof(CompArrows8));
		AssertNotNull(TrueSizeObject, nameof(TrueSizeObject));
	}
}
