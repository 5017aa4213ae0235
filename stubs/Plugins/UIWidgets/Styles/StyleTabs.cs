// Stand-in for UIWidgets' StyleTabs: the part of a style for tabs.
using System;

namespace UIWidgets.Styles
{
	[Serializable]
	public class StyleTabs
	{
	}
}
