// Stands in for UnityEngine.EventSystems.BaseRaycaster: finds what a pointer hits, seen through its camera.
namespace UnityEngine.EventSystems
{
	public abstract class BaseRaycaster : UIBehaviour
	{
		public abstract Camera eventCamera { get; }
	}
}
