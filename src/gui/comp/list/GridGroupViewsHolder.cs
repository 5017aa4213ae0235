/*
 * Grid group holder that offsets every cell lookup by a fixed number of leading children set in
 * the constructor.
 */
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using UnityEngine;

namespace Brirerix.gui.comp.list;

public class GridGroupViewsHolder<TCellVH> : CellGroupViewsHolder<TCellVH> where TCellVH : CellViewsHolder, new()
{
	private int _groupChildCount;

	public GridGroupViewsHolder(int groupChildCount)
	{
		_groupChildCount = groupChildCount;
	}

	protected override RectTransform getCellChild(int index)
	{
		// With groupChildCount 2, cell index 0 passes index 2 to the base lookup.
		return base.getCellChild(index + _groupChildCount);
	}
}
