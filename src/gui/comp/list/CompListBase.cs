using System;
using System.Collections;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Brirerix.gui.core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Brirerix.gui.comp.list
{
	/// <summary>
	/// List view that keeps one views holder per data index: holder i always shows item i, so the
	/// holders are reused in order and those past the data are hidden, never destroyed.
	/// </summary>
	public abstract class CompListBase<THolder> : UIComp, IListViewComp where THolder : AbstractViewsHolder
	{
		private const float SCROLL_TIME = 0.3f;

		/// <summary>
		/// Optional; without it the list does not scroll.
		/// </summary>
		[SerializeField] public ScrollRect ScrollRect;

		protected readonly List<THolder> _holders = new List<THolder>();
		private readonly BehaviorGroupSelection _selection = new BehaviorGroupSelection();
		private IList _data;
		private int _hiddenItemIndex = -1;
		private Coroutine _scroll;

		public Action<AbstractViewsHolder> UpdateItem { get; set; }
		public Func<bool> IsInteractive { get; set; }
		public BehaviorGroupSelection Selection => _selection;
		public GameObject GameObject => gameObject;

		public bool ScrollEnabled
		{
			get { return ScrollRect != null && ScrollRect.enabled; }
			set { if (ScrollRect != null) ScrollRect.enabled = value; }
		}

		/// <summary>
		/// Every assignment redraws, the same list included.
		/// </summary>
		public IList DataSource
		{
			get { return _data; }
			set
			{
				_data = value;
				updateData();
			}
		}

		/// <summary>
		/// The holder for a new index, or null when the list has no renderer for it.
		/// </summary>
		protected abstract THolder createHolder(int index);

		protected void updateData()
		{
			int count = _data != null ? _data.Count : 0;
			for (int i = 0; i < count; i++)
			{
				if (i >= _holders.Count)
				{
					THolder holder = createHolder(i);
					if (holder == null)
					{
						break;
					}
					holder.ItemIndex = i;
					_holders.Add(holder);
				}
				GameObject renderer = _holders[i].root.gameObject;
				renderer.SetActive(true);
				UpdateItem?.Invoke(_holders[i]);
				// The hidden item keeps its data and its place in the layout.
				UIUtils.SetUiObjectVisible(renderer, i != _hiddenItemIndex);
			}
			for (int i = count; i < _holders.Count; i++)
			{
				_holders[i].root.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Null for an index with no data or no renderer.
		/// </summary>
		public GameObject GetRenderer(int dataIndex)
		{
			if (_data == null || dataIndex < 0 || dataIndex >= _data.Count || dataIndex >= _holders.Count)
			{
				return null;
			}
			return _holders[dataIndex].root.gameObject;
		}

		/// <summary>
		/// Only one item is hidden at a time; a new call shows the previous one again.
		/// </summary>
		public void HideItem(int index)
		{
			_hiddenItemIndex = index;
			updateData();
		}

		public void ShowHiddenItem()
		{
			_hiddenItemIndex = -1;
			updateData();
		}

		// A holder's click and press come through its button, which takes them only when its own key is interactive
		// (a tutorial's lock lets a picked-out row through, as the shop's good)
		protected void onHolderClick(int index, PointerEventData evt)
		{
			_selection.onViewClick(index, evt);
		}

		protected void onHolderDown(int index, Transform item, PointerEventData evt)
		{
			_selection.onViewDown(index, item, evt);
		}

		/// <summary>
		/// Scrolls so that the item is at the start of the view: the first item gives position 0
		/// (top of a vertical list), the last 1.
		/// </summary>
		public void ScrollToAnimated(int index)
		{
			if (ScrollRect == null || _data == null || _data.Count < 2)
			{
				return;
			}
			float target = Mathf.Clamp01((float)index / (_data.Count - 1));
			if (_scroll != null)
			{
				StopCoroutine(_scroll);
			}
			_scroll = StartCoroutine(scrollTo(ScrollRect.vertical ? 1f - target : target));
		}

		private IEnumerator scrollTo(float target)
		{
			float start = scrollPosition;
			for (float t = 0f; t < 1f; t += Time.deltaTime / SCROLL_TIME)
			{
				scrollPosition = Mathf.Lerp(start, target, t);
				yield return null;
			}
			scrollPosition = target;
			_scroll = null;
		}

		protected float scrollPosition
		{
			get { return ScrollRect.vertical ? ScrollRect.verticalNormalizedPosition : ScrollRect.horizontalNormalizedPosition; }
			set
			{
				if (ScrollRect.vertical) ScrollRect.verticalNormalizedPosition = value;
				else ScrollRect.horizontalNormalizedPosition = value;
			}
		}

		protected virtual void OnDestroy()
		{
			_selection.Destroy();
			foreach (THolder holder in _holders)
			{
				holder.Destroy();
			}
		}
	}
}
