/*
 * Two mixing directions, in and out.
 */
namespace Spine {
	
	public enum MixDirection {
		In, Out
	}
}
