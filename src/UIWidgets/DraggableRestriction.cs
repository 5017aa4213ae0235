/*
 * Drag restriction: none, strict, or applied after the drag.
 */
namespace UIWidgets {
	
	public enum DraggableRestriction {
		
		None,
		
		Strict,
		
		AfterDrag
	}
}
