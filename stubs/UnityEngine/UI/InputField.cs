// Stand-in for UnityEngine.UI.InputField: a text box; the host types into it by setting text.
namespace UnityEngine.UI {
	public class InputField : Selectable {
		public string text = "";
		bool focused;

		public bool isFocused {
			get { return focused && isActiveAndEnabled; }
		}

		// Gives the field the keyboard focus (not if it is inactive or not interactable).
		public void ActivateInputField () {
			if (isActiveAndEnabled && interactable)
				focused = true;
		}
	}
}
