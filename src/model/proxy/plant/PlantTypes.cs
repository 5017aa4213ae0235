/*
 * String constants naming the simple and craft plant types.
 */
using UnityEngine;

namespace Brirerix.model.proxy.plant
{
	public class PlantTypes
	{
		public const string Simple = "simple";
		public const string Craft = "craft";
	}
}
