/*
 * Debug panel that lists a DebugItemData's inner items above a nested UIDebugWindowState showing
 * the selected one. Init builds the list, wires its selection signal, then creates, injects,
 * initializes and adds the state child on View.SelectedTab. dataChanged refreshes the list and
 * header, and hides the child while it has no data.
 */
using System;
using Brirerix.gui.comp.debug;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.gui.controls.debug
{
	public class UIDebugStateList : UiMediatorComposite<DebugItemData, CompDebugStateList>
	{
		[Inject]
		public UIBuilder Builder;

		private UiListView<DebugItemData, CompDebugItem, CompListView> _list;
		public UIDebugWindowState _state;

		protected override void init()
		{
			base.init();

			_list = Builder.BuildViewList<DebugItemData, CompDebugItem, UIDebugItem>(View.List, this, null);

			_list.View.Selection.OnSelectSignal.add(onItemSelected);

			_state = new UIDebugWindowState();
			injector.InjectInto(_state);
			_state.Initialize(View.SelectedTab);
			AddChild(_state);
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

			if (_state.Data == null)
			{
				_state.gameObject.SetActive(false);
			}
		}

		private void onItemSelected(Int32 dataIndex)
		{
			for (Int32 i = 0; i < Data.InnerItems.Count; i++)
			{
				Data.InnerItems[i].IsSelected = i == dataIndex;
			}
			
			// A valid index with a non-null item shows the state child with that item. An
			// out-of-range index hides the child and clears its data. A null item at a valid index
			// leaves the child as it was.
			if (dataIndex >= 0 && dataIndex < Data.InnerItems.Count)
			{
				DebugItemData item = Data.InnerItems[dataIndex];
				if(item != null)
				{
					_state.gameObject.SetActive(true);
					_state.Data = item;
				}
			}
			else
			{
				_state.gameObject.SetActive(false);
				_state.Data = null;
			}
		}
	}
}
