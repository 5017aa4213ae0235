// Stands in for UnityEngine.EventSystems.BaseEventData: the data of a UI event, tied to its event system.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		protected readonly EventSystem m_EventSystem;

		public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }

		public bool used { get; private set; }
		public GameObject selectedObject
		{
			get { return m_EventSystem == null ? null : m_EventSystem.currentSelectedGameObject; }
			set { m_EventSystem?.SetSelectedGameObject(value); }
		}

		public void Use() => used = true;
		public void Reset() => used = false;
	}
}
