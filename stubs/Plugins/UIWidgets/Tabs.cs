// Stand-in for UIWidgets' Tabs: tabs with plain buttons.
using UnityEngine.UI;

namespace UIWidgets
{
	public class Tabs : TabsCustom<Tab, Button>
	{
	}
}
