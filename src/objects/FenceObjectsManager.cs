using System.Collections.Generic;

namespace Brirerix.objects
{
	/// <summary>
	/// Links fence pieces that stand on neighbouring cells. A piece joined along one axis only is
	/// a wall segment (flipped when it runs west-east); a lone piece, a corner or a crossing is a
	/// pillar. Pieces whose look changes are passed to the ObjectViewUpdater.
	/// </summary>
	public class FenceObjectsManager
	{
		public interface IObjectViewUpdater
		{
			void UpdateFenceView(FenceObjectModel objectModel, bool stateChange, bool flipChange);
		}

		private static readonly int[] DirX = { 0, 0, -1, 1 };
		private static readonly int[] DirY = { -1, 1, 0, 0 };

		public IObjectViewUpdater ObjectViewUpdater;

		private FenceGroupsManager _groups = new FenceGroupsManager();
		private readonly Dictionary<long, FenceObjectModel> _cells = new Dictionary<long, FenceObjectModel>();

		private static long CellKey(int x, int y) => ((long)x << 32) | (uint)y;

		/// <summary>
		/// False when another piece already stands on the cell; the piece then stays unlinked.
		/// </summary>
		public bool AddObject(FenceObjectModel fence)
		{
			fence.FenceX = fence.X;
			fence.FenceY = fence.Y;
			if (_cells.ContainsKey(CellKey(fence.FenceX, fence.FenceY)) || !_groups.AddObject(fence))
				return false;
			_cells[CellKey(fence.FenceX, fence.FenceY)] = fence;
			fence.ResetNeighbours();
			for (int dir = 0; dir < 4; dir++)
			{
				var neighbour = GetNeighbour(fence, dir);
				if (neighbour == null) continue;
				fence.AddNeighbour(dir);
				neighbour.AddNeighbour(FenceDir.GetOpposite(dir));
				UpdateState(neighbour, false);
			}
			UpdateState(fence, true);
			return true;
		}

		/// <summary>
		/// False when the piece is not linked here.
		/// </summary>
		public bool RemoveObject(FenceObjectModel fence)
		{
			var key = CellKey(fence.FenceX, fence.FenceY);
			FenceObjectModel current;
			if (!_cells.TryGetValue(key, out current) || current != fence)
				return false;
			_cells.Remove(key);
			_groups.RemoveObject(fence);
			for (int dir = 0; dir < 4; dir++)
			{
				var neighbour = GetNeighbour(fence, dir);
				if (neighbour == null) continue;
				neighbour.RemoveNeighbour(FenceDir.GetOpposite(dir));
				UpdateState(neighbour, false);
			}
			fence.ResetNeighbours();
			return true;
		}

		public void Reset()
		{
			foreach (var fence in _cells.Values)
			{
				fence.FenceGroupId = -1;
				fence.ResetNeighbours();
			}
			_cells.Clear();
			_groups = new FenceGroupsManager();
		}

		private FenceObjectModel GetNeighbour(FenceObjectModel fence, int dir)
		{
			FenceObjectModel neighbour;
			_cells.TryGetValue(CellKey(fence.FenceX + DirX[dir], fence.FenceY + DirY[dir]), out neighbour);
			return neighbour;
		}

		private void UpdateState(FenceObjectModel fence, bool force)
		{
			var mask = fence.NeighboursMask;
			bool vertical = (mask & FenceDir.BIT_NS) != 0;
			bool horizontal = (mask & FenceDir.BIT_WE) != 0;
			bool pillar = vertical == horizontal;
			bool flip = horizontal && !vertical;
			bool stateChange = force || pillar != fence.IsPillar;
			bool flipChange = force || flip != fence.FenceFlip;
			fence.IsPillar = pillar;
			fence.FenceFlip = flip;
			if ((stateChange || flipChange) && ObjectViewUpdater != null)
				ObjectViewUpdater.UpdateFenceView(fence, stateChange, flipChange);
		}
	}
}
