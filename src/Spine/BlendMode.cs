/*
 * Lists four blend modes: normal, additive, multiply and screen.
 */
namespace Spine {
	
	public enum BlendMode {
		Normal,
		Additive,
		Multiply,
		Screen
	}
}
