/*
 * Exposes an untyped renderer object through a read-only property.
 */
namespace Spine {
	public interface IHasRendererObject {
		object RendererObject { get; }
	}
}
