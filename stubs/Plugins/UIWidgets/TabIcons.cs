// Stand-in for UIWidgets' TabIcons: a tab whose button shows an icon.
using System;
using UnityEngine;

namespace UIWidgets
{
	[Serializable]
	public class TabIcons : Tab
	{
		public Sprite IconDefault;
		public Sprite IconActive;
	}
}
