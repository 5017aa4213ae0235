/*
 * Pairs a drag-and-drop model value with its screen rectangle and RectTransform.
 */
using UnityEngine;

namespace Brirerix.controller.utils
{
	public class DndNode<T>
	{
		public T Model;
		public Rect ScreenRect;
		public RectTransform Transform;
	}
}
