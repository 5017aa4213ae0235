// Stand-in for UIWidgets' TabsIcons: tabs whose buttons show icons.
namespace UIWidgets
{
	public class TabsIcons : TabsCustom<TabIcons, TabIconButtonBase>
	{
	}
}
