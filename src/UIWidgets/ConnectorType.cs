/*
 * Connector shape options; only Straight is defined.
 */
namespace UIWidgets {
	
	public enum ConnectorType
	{
		
		Straight,
	}
}
