// Stands in for UnityEngine.EventSystems.UIBehaviour: the base of the UI's scripts, with overridable engine messages.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void Start() { }
		protected virtual void OnDisable() { }
		protected virtual void OnDestroy() { }

		public virtual bool IsActive() => isActiveAndEnabled;
		public bool IsDestroyed() => this == null;
	}
}
