// Stands in for UnityEngine.EventSystems.BaseEventData: the data of a UI event, tied to its event system.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		protected readonly EventSystem m_EventSystem;

		public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
	}
}
