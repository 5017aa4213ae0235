/*
 * Debug panel that shows a headed list of a DebugItemData's inner items. The view list is built on
 * View.List at init. When the list reports a selection, IsSelected is set on every inner item so
 * that only the chosen index is true.
 */
using System;
using Brirerix.gui.comp.debug;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.gui.controls.debug
{
	public class UIDebugPropertyList : UiMediatorComposite<DebugItemData, CompDebugStateList>
	{
		[Inject]
		public UIBuilder Builder;

		private UiListView<DebugItemData, CompDebugItem, CompListView> _list;

		protected override void init()
		{
			base.init();

			_list = Builder.BuildViewList<DebugItemData, CompDebugItem, UIDebugItem>(View.List, this, null);

			_list.View.Selection.OnSelectSignal.add(onItemSelected);
		}

		public override void dataChanged()
		{
			base.dataChanged();

			if (Data != null)
			{
				_list.Data = Data.InnerItems;
				View.Head.text = Data.Label;
			}
			else
			{
				_list.Data = null;
				View.Head.text = string.Empty;
			}
		}

		/// <summary>
		/// An index outside the list, for example -1, matches no i, so every item ends up
		/// unselected.
		/// </summary>
		private void onItemSelected(Int32 dataIndex)
		{
			for (Int32 i = 0; i < Data.InnerItems.Count; i++)
			{
				Data.InnerItems[i].IsSelected = i == dataIndex;
			}
		}
	}
}
