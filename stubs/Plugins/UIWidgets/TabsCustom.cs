// Stand-in for UIWidgets' TabsCustom: selects one of its tabs, shows only that tab's object and raises OnTabSelect.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UIWidgets
{
	public class TabsCustom<TTab, TButton> : MonoBehaviour where TTab : Tab where TButton : Button
	{
		public TTab[] TabObjects = new TTab[0];
		public UnityEvent<int> OnTabSelect = new UnityEvent<int>();
		public Func<int, bool> CanSelectedDelegate;

		// The first tab, as UIWidgets selects at start when no default tab is named.
		public int SelectedTabIndex { get; private set; } = 0;

		public void SelectTab(TTab tab)
		{
			int index = Array.IndexOf(TabObjects, tab);
			if (index < 0 || (CanSelectedDelegate != null && !CanSelectedDelegate(index))) return;
			SelectedTabIndex = index;
			for (int i = 0; i < TabObjects.Length; i++)
				if (TabObjects[i].TabObject != null) TabObjects[i].TabObject.SetActive(i == index);
			OnTabSelect.Invoke(index);
		}
	}
}
