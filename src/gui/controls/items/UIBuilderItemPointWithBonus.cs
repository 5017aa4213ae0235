/*
 * Builder returning a new UiItemPointWithBonus with its Format. The item is ignored, and Format
 * keeps the enum's default value unless set.
 */
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;

namespace Brirerix.gui.controls.items
{
	public class UIBuilderItemPointWithBonus : IUIBuilder<ItemPointWithBonus>
	{
		public ItemPointCountFormat Format;

		public UiMediator<ItemPointWithBonus> Build(ItemPointWithBonus data)
		{
			UiItemPointWithBonus uiItemPoint = new UiItemPointWithBonus()
			{
				CountFormat = Format
			};

			return uiItemPoint;
		}
	}
}
