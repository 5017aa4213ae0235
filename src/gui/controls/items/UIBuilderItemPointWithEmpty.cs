/*
 * Builder returning a new UiItemPointRenderer with its Format, which defaults to
 * storage-and-current counts. The passed item is not used.
 */
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;

namespace Brirerix.gui.controls.items
{
	public class UIBuilderItemPointWithEmpty : IUIBuilder<ItemPoint>
	{
		public ItemPointCountFormat Format = ItemPointCountFormat.ON_STORAGE_AND_CURRENT;
		
		public UiMediator<ItemPoint> Build(ItemPoint data)
		{
			return new UiItemPointRenderer()
			{
				CountFormat = Format
			};
		}
	}
}
