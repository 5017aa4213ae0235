using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

namespace UIWidgets
{

	/// <summary>
	/// Autocomplete event.
	/// </summary>
	[Serializable]
	public class AutocompleteEvent : UnityEvent<string>
	{
	}
}
