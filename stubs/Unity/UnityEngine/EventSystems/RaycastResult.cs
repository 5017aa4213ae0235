// Stands in for UnityEngine.EventSystems.RaycastResult: what a pointer hit, and where.
namespace UnityEngine.EventSystems
{
	public struct RaycastResult
	{
		public GameObject gameObject;
		public BaseRaycaster module;
		public float distance;
		public Vector3 worldPosition;
		public Vector3 worldNormal;
		public Vector2 screenPosition;

		public bool isValid => module != null && gameObject != null;
	}
}
