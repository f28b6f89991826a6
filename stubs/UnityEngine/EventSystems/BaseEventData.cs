// Stand-in for UnityEngine.EventSystems.BaseEventData: what the event system passes to a handler.
namespace UnityEngine.EventSystems {
	public class BaseEventData {
	}
}
