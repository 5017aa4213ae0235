/*
 * Holds a Z value paired with a layer value.
 */
namespace Brirerix.confs.utils
{
	public class ZModel
	{
		public int ValueZ;
		public int LayerZ;
	}
}
