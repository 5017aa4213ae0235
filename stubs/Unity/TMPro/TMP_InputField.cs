// Stands in for TextMeshPro's TMP_InputField: an editable text; setting a new text raises onValueChanged.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
	public class TMP_InputField : Selectable
	{
		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		public OnChangeEvent onValueChanged = new OnChangeEvent();
		string _text = "";

		public bool isFocused { get; private set; }

		public void ActivateInputField() => isFocused = true;

		public string text
		{
			get { return _text; }
			set
			{
				value = value ?? "";
				if (_text == value) return;
				_text = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
