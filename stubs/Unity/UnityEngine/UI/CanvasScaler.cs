// Stands in for UnityEngine.UI.CanvasScaler: how a canvas scales its UI to the screen.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class CanvasScaler : UIBehaviour
	{
	}
}
