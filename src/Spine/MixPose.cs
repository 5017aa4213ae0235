/*
 * Three mix poses: setup, current and current layered.
 */
namespace Spine {
	
	public enum MixPose {
		Setup, Current, CurrentLayered
	}
}
