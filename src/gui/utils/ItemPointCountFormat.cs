/*
 * Serializable enum of count formats with explicit values from zero to seven, so the stored
 * numbers stay fixed.
 */
using System;

namespace Brirerix.gui.utils
{
	[Serializable()]
	public enum ItemPointCountFormat
	{
		CURRENT = 0,
		CURRENT_CONTAINS = 1,
		CURRENT_MORE_ONE = 2,
		ON_STORAGE_AND_CURRENT = 3,
		CURRENT_X = 4,
		CURRENT_PLUS = 5,
		ON_STORAGE = 6,
		NONE = 7
	}
}
