/*
 * Class attribute that makes GenericBuilder cache one instance and return it every time.
 */
using System;

namespace Mivotix.Di
{
	[AttributeUsage(AttributeTargets.Class)]
	public class Singleton : Attribute
	{
	}
}
