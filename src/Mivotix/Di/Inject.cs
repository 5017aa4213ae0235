/*
 * Marks public fields that GenericBuilder fills from the injector.
 */
using System;

namespace Mivotix.Di
{
	public class Inject : Attribute
	{
	}
}
