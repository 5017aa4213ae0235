/*
 * Icon type names, held as mutable static strings rather than constants.
 */
namespace Brirerix.model.items
{
	public static class ElementIconTypes
	{
		public static string DEFAULT  = "default";
		public static string PARALLEL = "parallel";
	}
}
