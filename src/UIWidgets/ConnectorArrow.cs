/*
 * Connector arrow options; only None is defined.
 */
namespace UIWidgets {
	
	public enum ConnectorArrow {
		
		None,
	}
}
