/*
 * Texture wrap modes: mirrored repeat, clamp to edge, and repeat.
 */
namespace Spine {
	
	public enum TextureWrap {
		MirroredRepeat,
		ClampToEdge,
		Repeat
	}
}
