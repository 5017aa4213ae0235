/*
 * Exposes a settable list of input ItemPoints and a separate read-only HasInput flag.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.gameObjs
{
	public interface IInputInfo
	{
		List<ItemPoint> Input { get; set; }

		bool HasInput { get; }
	}
}
