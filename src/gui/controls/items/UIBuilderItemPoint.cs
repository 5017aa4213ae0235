/*
 * Builder that ignores the item and returns a new UiItemPoint with its Format, which defaults to
 * storage-and-current counts.
 */
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;

namespace Brirerix.gui.controls.items
{
	public class UIBuilderItemPoint : IUIBuilder<ItemPoint>
	{
		public ItemPointCountFormat Format = ItemPointCountFormat.ON_STORAGE_AND_CURRENT;

		public UiMediator<ItemPoint> Build(ItemPoint data)
		{
			UiItemPoint uiItemPoint = new UiItemPoint()
			{
				CountFormat = Format
			};

			return uiItemPoint;
		}
	}
}
