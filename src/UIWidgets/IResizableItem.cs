/*
 * Exposes an array of GameObjects to resize.
 */
using UnityEngine;

namespace UIWidgets
{
	public interface IResizableItem
	{
		GameObject[] ObjectsToResize { get; }
	}
}
