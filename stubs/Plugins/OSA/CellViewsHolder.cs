// Stand-in for OSA's CellViewsHolder: the views holder of one cell of a grid row.
using Com.TheFallenGames.OSA.Core;
using UnityEngine;

namespace Com.TheFallenGames.OSA.CustomAdapters.GridView
{
	public abstract class CellViewsHolder : BaseItemViewsHolder
	{
		public virtual void InitWithExistingRootPrefab(RectTransform root)
		{
			this.root = root;
			CollectViews();
		}
	}
}
