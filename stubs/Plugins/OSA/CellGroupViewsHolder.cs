// Stand-in for OSA's CellGroupViewsHolder: a grid row whose child objects are its cells.
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using UnityEngine;

namespace Com.TheFallenGames.OSA.CustomAdapters.GridView
{
	public class CellGroupViewsHolder<TCellVH> : BaseItemViewsHolder where TCellVH : CellViewsHolder, new()
	{
		public TCellVH[] ContainingCellViewsHolders;

		protected virtual RectTransform getCellChild(int index)
		{
			return index < root.childCount ? root.GetChild(index) as RectTransform : null;
		}

		public override void CollectViews()
		{
			base.CollectViews();
			var cells = new List<TCellVH>();
			for (RectTransform cell; (cell = getCellChild(cells.Count)) != null; )
			{
				var vh = new TCellVH();
				vh.InitWithExistingRootPrefab(cell);
				cells.Add(vh);
			}
			ContainingCellViewsHolders = cells.ToArray();
		}
	}
}
