// Stand-in for UIWidgets' Tab: the name of a tab and the object shown while it is selected.
using System;
using UnityEngine;

namespace UIWidgets
{
	[Serializable]
	public class Tab
	{
		public string Name;
		public GameObject TabObject;
	}
}
