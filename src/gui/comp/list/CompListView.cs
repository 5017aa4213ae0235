using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.list
{
	/// <summary>
	/// Scrolling list: a static list inside a ScrollRect that reports when it is ready and when it
	/// scrolls.
	/// </summary>
	public class CompListView : CompListStatic
	{
		/// <summary>
		/// When false, ValidateItemsSize gives every item the template's size.
		/// </summary>
		public bool AllowDifferentSize;

		public event Action Initialized;
		/// <summary>
		/// The normalized scroll position along the list.
		/// </summary>
		public event Action<double> ScrollPositionChanged;

		public bool IsInitialized { get; private set; }

		public RectTransform Viewport => ScrollRect != null && ScrollRect.viewport != null ? ScrollRect.viewport : transform as RectTransform;

		public List<OSAListDefaultViewHolder> VisibleItems => _holders.FindAll(holder => holder.root.gameObject.activeSelf);

		protected override void Awake()
		{
			base.Awake();
			if (ScrollRect != null)
			{
				ScrollRect.onValueChanged.AddListener(position => ScrollPositionChanged?.Invoke(scrollPosition));
			}
		}

		private void Start()
		{
			IsInitialized = true;
			Initialized?.Invoke();
		}

		/// <summary>
		/// Redraws after the data list changed in place; toStart scrolls back to the first item.
		/// </summary>
		public void Refresh(bool toStart, bool keepVelocity)
		{
			updateData();
			if (ScrollRect == null)
			{
				return;
			}
			if (!keepVelocity)
			{
				ScrollRect.StopMovement();
			}
			if (toStart)
			{
				scrollPosition = ScrollRect.vertical ? 1f : 0f;
			}
		}

		public void ValidateItemsSize()
		{
			var template = defaultItem.transform as RectTransform;
			if (!AllowDifferentSize)
			{
				foreach (OSAListDefaultViewHolder holder in _holders)
				{
					holder.root.sizeDelta = template.sizeDelta;
				}
			}
			LayoutRebuilder.ForceRebuildLayoutImmediate(template.parent as RectTransform);
		}
	}
}
