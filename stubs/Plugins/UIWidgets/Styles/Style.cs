// Stand-in for UIWidgets' Style: the style asset that stylable widgets take.
using UnityEngine;

namespace UIWidgets.Styles
{
	public class Style : ScriptableObject
	{
	}
}
