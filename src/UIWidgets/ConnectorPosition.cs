/*
 * Connector sides and center, numbered 1 to 5; the default value 0 has no name.
 */
namespace UIWidgets {
	
	public enum ConnectorPosition
	{
		
		Left = 1,
		
		Right = 2,
		
		Top = 3,
		
		Bottom = 4,
		
		Center = 5,
	}
}
