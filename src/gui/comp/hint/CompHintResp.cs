/*
 * Holds inspector-assigned references for a hint: a localized heading, a timer, an arrows
 * component and a GameObject.
 */
namespace Brirerix.gui.comp.hint;

using UnityEngine;

public class CompHintResp : CompRoot
{
	[SerializeField]
	public LocalizeText Head;

	[SerializeField]
	public CompTimer Timer;

	[SerializeField]
	public CompArrows8 CompArrows8;

	[SerializeField]
	public GameObject TrueSizeObject;
}
