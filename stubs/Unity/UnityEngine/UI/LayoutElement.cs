// Stands in for UnityEngine.UI.LayoutElement: the sizes an element asks of a layout; layout holds data only.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class LayoutElement : UIBehaviour
	{
		public virtual float preferredWidth { get; set; } = -1f;
		public virtual float preferredHeight { get; set; } = -1f;
	}
}
