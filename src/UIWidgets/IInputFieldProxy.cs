/*
 * Wraps an input field behind one interface that covers text, caret position, interactivity,
 * activation, multi-line newline mode, value-changed and end-edit events, its GameObject and an
 * IsNull check.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace UIWidgets
{
	
	public interface IInputFieldProxy
	{

		string text { get; set; }

		bool IsNull();

		GameObject gameObject { get; }

		bool IsMultiLineNewline();

		void ActivateInputField();

		[Obsolete("Use onValueChanged()")]
		UnityEvent<string> onValueChange { get; }

		UnityEvent<string> onValueChanged { get; }

		UnityEvent<string> onEndEdit { get; }

		int caretPosition { get; set; }
        
		bool interactable { get; set; }
	}
}
