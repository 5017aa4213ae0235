// Stands in for UnityEngine.EventSystems.RaycastResult: what a pointer hit, and where.
namespace UnityEngine.EventSystems
{
	public struct RaycastResult
	{
		public GameObject gameObject;
		public BaseRaycaster module;
	}
}
