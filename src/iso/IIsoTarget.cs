/*
 * Declares updating an iso sorting order from an IntObject.
 */
using Brirerix.utils;

namespace Brirerix.iso
{
	public interface IIsoTarget
	{
		void UpdateIsoSortingOrder(IntObject order);
	}
}
