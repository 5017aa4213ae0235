// Stand-in for UIWidgets' TabIcons: a tab whose button shows an icon.
using System;

namespace UIWidgets
{
	[Serializable]
	public class TabIcons : Tab
	{
	}
}
