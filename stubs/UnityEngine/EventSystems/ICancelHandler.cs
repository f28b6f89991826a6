// Stand-in for UnityEngine.EventSystems.ICancelHandler: a UI element that answers the Cancel button.
namespace UnityEngine.EventSystems {
	public interface ICancelHandler {
		void OnCancel (BaseEventData eventData);
	}
}
