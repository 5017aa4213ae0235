/*
 * Accordion layout axis: horizontal or vertical.
 */
namespace UIWidgets
{
	public enum AccordionDirection
	{
		Horizontal,
		
		Vertical,
	}
}
