/*
 * Whether a chosen autocomplete entry is appended to or replaces the input.
 */
namespace UIWidgets {
	public enum AutocompleteResult
	{
		
		Append,
		
		Replace
	}
}
