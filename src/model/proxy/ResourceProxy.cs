using Brirerix.modules.resource;

namespace Brirerix.model.proxy
{
	/// <summary>
	/// The player's items: RealStore holds the counts the server confirmed, ViewStore what the UI
	/// shows while changes are still animating toward the real counts.
	/// </summary>
	public class ResourceProxy
	{
		public ResourceStore RealStore = new ResourceStore();
		public ResourceStore ViewStore = new ResourceStore();
	}
}
