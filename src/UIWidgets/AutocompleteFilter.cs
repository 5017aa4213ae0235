/*
 * Whether autocomplete matches entries that start with or contain the query.
 */
namespace UIWidgets {
	
	public enum AutocompleteFilter
	{
		
		Startswith,
		
		Contains,
		
	}
}
