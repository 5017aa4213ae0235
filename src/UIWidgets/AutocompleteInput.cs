/*
 * Whether autocomplete works on the current word or the whole input.
 */
namespace UIWidgets {

	public enum AutocompleteInput
	{
		
		Word,				  
		
		AllInput,			  
	}
}
