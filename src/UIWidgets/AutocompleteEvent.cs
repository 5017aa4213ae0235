using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

namespace UIWidgets
{
	using UIWidgets.Attributes;

	/// <summary>
	/// Autocomplete event.
	/// </summary>
	[Serializable]
	public class AutocompleteEvent : UnityEvent<string>
	{
	}
}
