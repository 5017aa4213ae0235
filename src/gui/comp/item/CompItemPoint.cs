/*
 * Serialized references for one item cell: its count text, image and button. Only one of these
 * components is allowed per GameObject.
 */
using System;
using Brirerix.gui.comp;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.item;

[AddComponentMenu("Game/CompItemPoint")]
[DisallowMultipleComponent]
public class CompItemPoint : UIComp
{
	/// <summary>
	/// The Obsolete attribute warns on any use of this field and names MeshProTxtCount as its
	/// replacement.
	/// </summary>
	[Obsolete("Use MeshProTxtCount")]
	[SerializeField]
	public Text TxtCount;

	[SerializeField]
	public TextMeshProUGUI MeshProTxtCount;

	[SerializeField]
	public CompImage Image;

	[SerializeField]
	public GameButton Btn;
}
