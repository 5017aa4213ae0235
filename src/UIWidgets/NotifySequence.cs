/*
 * Notification order option: none, first or last, with explicit values 0 to 2.
 */
namespace UIWidgets
{
	
	public enum NotifySequence
	{
		None = 0,
		First = 1,
		Last = 2
	}
}
