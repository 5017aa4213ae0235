/*
 * Tracks which map cells are occupied by objects, using one 16-bit value per cell: the high byte
 * counts the buffer zones that overlap the cell and the low byte holds layer bits. SetBounds maps
 * a world-space window onto the array, and every cell access subtracts BoundsX/BoundsY.
 * RegisterRect and UnregisterRect write object footprints and buffer rings into the array, while
 * CheckRect, GetNearestDeployPoint and GetNearestPositions read them through an IGridCellChecker
 * to test placements. A nested provider gives path nodes over the same data for one search at a
 * time. A static pool reuses grids of equal size.
 */
using System;
using System.Collections.Generic;
using Glib.pathFinder;
using Glib.pathFinder.utils;
using Glib.utils;

namespace Glib.mapGrid
{
	public class SquareGrid : IGrid
	{

		/// <summary>
		/// Static, so all callers share it. GetInstance takes grids out of this list and
		/// ReleaseInstance puts them back.
		/// </summary>
		private static readonly List<SquareGrid> Pool = new List<SquareGrid>();
		private readonly SquarePotShortArray _data;
		private readonly PathNodeProviderImpl _pathNodeProvider;
		/// <summary>
		/// GetCell and CheckRect return this one instance, and each call overwrites it, so a
		/// returned cell is only valid until the next lookup.
		/// </summary>
		private Cell _cell = new Cell();

		public SquareGrid(int gridSize)
		{
			_data = new SquarePotShortArray(gridSize);
			_pathNodeProvider = new PathNodeProviderImpl(_data);
		}

		public int BoundsX { get; private set; }
		public int BoundsY { get; private set; }
		public int BoundsW { get; private set; }
		public int BoundsH { get; private set; }
		public int BoundsRight { get; private set; }
		public int BoundsBottom { get; private set; }
		public IntRectangle Bounds => new IntRectangle(BoundsX, BoundsY, BoundsW, BoundsH);
		public IPathNodeProvider PathNodeProvider => _pathNodeProvider;
		public int Size => _data.Size;

		/// <summary>
		/// Only width and height are checked against Size, because cells are addressed relative to
		/// x and y. For example, SetBounds(10,5,20,20) gives BoundsRight 30 and maps world cell
		/// (10,5) to array cell (0,0). The offsets are copied to the path provider so that path
		/// nodes map to the same slots.
		/// </summary>
		public void SetBounds(int x, int y, int width, int height)
		{
			if (width > _data.Size) throw new ArgumentException($"grid width > max width. [{width} > {_data.Size}]");
			if (height > _data.Size) throw new ArgumentException($"grid height > max height. [{height} > {_data.Size}]");
			if (x < 0) throw new ArgumentException("invalid IGrid bounds; x=" + x);
			if (y < 0) throw new ArgumentException("invalid IGrid bounds; y=" + y);
			if (width < 0) throw new ArgumentException("invalid IGrid bounds; width=" + width);
			if (height < 0) throw new ArgumentException("invalid IGrid bounds; height=" + height);

			BoundsX = x;
			BoundsY = y;
			BoundsW = width;
			BoundsH = height;
			BoundsRight = x + width;
			BoundsBottom = y + height;
			_pathNodeProvider.OffsetX = BoundsX;
			_pathNodeProvider.OffsetY = BoundsY;
		}

		/// <summary>
		/// A zero-size window makes ContainsPoint false everywhere, so every read and write is
		/// skipped or refused.
		/// </summary>
		public void ResetBounds() => SetBounds(0, 0, 0, 0);

		public bool ContainsRect(IntRectangle rect)
		{
			return !rect.IsEmpty && ContainsRect(rect.x, rect.y, rect.width, rect.height);
		}

		/// <summary>
		/// The right and bottom edges are exclusive, and empty or negative sizes fail. With
		/// BoundsRight 30, x=28 and w=2 passes because 30 &lt;= 30.
		/// </summary>
		public bool ContainsRect(int x, int y, int w, int h)
		{
			return w >= 1 && h >= 1
				&& x >= BoundsX && y >= BoundsY
				&& x + w <= BoundsRight
				&& y + h <= BoundsBottom;
		}

		public bool ContainsPoint(IntPoint p) => ContainsPoint(p.X, p.Y);

		public bool ContainsPoint(int x, int y) =>
			x >= BoundsX && y >= BoundsY && x < BoundsRight && y < BoundsBottom;

		public void Clear() => _data.Clear();

		/// <summary>
		/// Returns null outside the bounds; otherwise it returns the shared cell.
		/// </summary>
		public IGridCell GetCell(int x, int y) => ContainsPoint(x, y) ? _getCell(x, y) : null;

		public bool CheckRect(IntRectangle rectangle, int bufferZone, IGridCellChecker cellChecker) =>
			CheckRect(rectangle.x, rectangle.y, rectangle.width, rectangle.height, bufferZone, cellChecker);

		/// <summary>
		/// The footprint itself must lie inside the bounds, but the buffer ring around it may spill
		/// outside; ring cells outside the bounds are skipped. The check stops at the first cell
		/// the checker rejects.
		/// </summary>
		public bool CheckRect(int x, int y, int w, int h, int bufferZone, IGridCellChecker cellChecker)
		{
			if (cellChecker == null || !ContainsRect(x, y, w, h)) return false;

			var rx = x + w;
			var by = y + h;
			var bx = x - bufferZone;
			var ty = y - bufferZone;
			var lx = rx + bufferZone;
			var ay = by + bufferZone;

			for (var cy = ty; cy < ay; cy++)
			for (var cx = bx; cx < lx; cx++)
			{
				if (!ContainsPoint(cx, cy)) continue;
				var cell = _getCell(cx, cy);
				// True for ring cells, meaning cells outside the footprint but within bufferZone
				// of it.
				var isObject = cx < x || cx >= rx || cy < y || cy >= by;

				// because of object checking logic
				if (isObject) cell.buffer = 0;

				if (!cellChecker.checkCell(cell))
					return false;
			}

			return true;
		}

		public void RegisterRect(int x, int y, int width, int height, int bufferSize, int layer) =>
			modifyRect(x, y, width, height, bufferSize, layer, true);

		public void UnregisterRect(int x, int y, int width, int height, int bufferSize, int layer) =>
			modifyRect(x, y, width, height, bufferSize, layer, false);

		/// <summary>
		/// Footprint cells get their layer bits set or cleared, and ring cells get their buffer
		/// count raised or lowered by one. Unlike CheckRect, the rectangle does not need to fit
		/// inside the bounds; cells outside them are just skipped. An unregister undoes a register
		/// only when it gets the same arguments.
		/// </summary>
		private void modifyRect(int x, int y, int width, int height, int bufferSize, int layer, bool add)
		{
			var rx = x + width;
			var by = y + height;

			// A negative buffer is clamped so that the ring never shrinks the footprint loop.
			if (bufferSize < 0) bufferSize = 0;

			var bx = x - bufferSize;
			var ty = y - bufferSize;
			var lx = rx + bufferSize;
			var ay = by + bufferSize;
			var modifier = add ? 1 : -1;

			for (var cy = ty; cy < ay; cy++)
			for (var cx = bx; cx < lx; cx++)
			{
				if (!ContainsPoint(cx, cy)) continue;
				var isObject = cx < x || cx >= rx || cy < y || cy >= by;

				if (isObject)
					_addCellBuffer(cx, cy, modifier);
				else
					_addCellLayer(cx, cy, layer, add);
			}
		}

		public IntPoint GetNearestDeployPoint(IntRectangle r, int bufferZone, IGridCellChecker cellChecker, int searchRadius = 8) =>
			GetNearestDeployPoint(r.x, r.y, r.width, r.height, bufferZone, cellChecker, searchRadius);

		/// <summary>
		/// Tries the exact spot first, then square rings of radius 1 to searchRadius-1 around
		/// (x,y). Ring r has 8r positions, so the default radius of 8 tests at most 224 extra
		/// spots. Returns IntPoint.Zero when no spot passes.
		/// </summary>
		public IntPoint GetNearestDeployPoint(int x, int y, int w, int h, int bufferZone, IGridCellChecker cellChecker, int searchRadius = 8)
		{
			if (CheckRect(x, y, w, h, bufferZone, cellChecker)) return new IntPoint(x, y);

			var r = 1;

			while (r < searchRadius)
			{
				var top = y - r;
				var bot = y + r;
				var left = x - r;
				var right = x + r;

				// The loop visits the left column from top to bottom, then each inner column's top
				// and bottom cells, then the right column.
				for (var mx = left; mx <= right; mx++)
				{
					if (mx == left || mx == right)
					{
						// left and right row
						for (var my = top; my <= bot; my++)
						{
							if (CheckRect(mx, my, w, h, bufferZone, cellChecker))
								return new IntPoint(mx, my);
						}
					}
					else
					{
						// intermediate top and bot values
						if (CheckRect(mx, top, w, h, bufferZone, cellChecker))
							return new IntPoint(mx, top);

						if (CheckRect(mx, bot, w, h, bufferZone, cellChecker))
							return new IntPoint(mx, bot);
					}
				}

				r++;
			}

			return IntPoint.Zero;
		}

		public List<IntPoint> GetNearestPositions(IntRectangle anchor, int objectW, int objectH, int bufferZone, IGridCellChecker cellChecker) =>
			GetNearestPositions(anchor.x, anchor.y, anchor.width, anchor.height, objectW, objectH, bufferZone, cellChecker);

		/// <summary>
		/// Tiles object-sized slots along the four sides of the anchor (above, below, right, then
		/// left) and collects every slot that passes CheckRect; corner slots are never tried. For
		/// an anchor of (10,10,4,4) and a 2x2 object, the slots above are (10,8) and (12,8), and
		/// the slots on the left are (8,10) and (8,12).
		/// </summary>
		public List<IntPoint> GetNearestPositions(int anchorX, int anchorY, int anchorW, int anchorH, int objectW, int objectH, int bufferZone, IGridCellChecker cellChecker)
		{
			var r = new List<IntPoint>();

			var x = anchorX;
			var y = anchorY - objectH;
			while (x < anchorX + anchorW)
			{
				if (CheckRect(x, y, objectW, objectH, bufferZone, cellChecker))
					r.Add(new IntPoint(x, y));

				x += objectW;
			}

			x = anchorX;
			y = anchorY + anchorH;
			while (x < anchorX + anchorW)
			{
				if (CheckRect(x, y, objectW, objectH, bufferZone, cellChecker))
					r.Add(new IntPoint(x, y));

				x += objectW;
			}

			x = anchorX + anchorW;
			y = anchorY;
			while (y < anchorY + anchorH)
			{
				if (CheckRect(x, y, objectW, objectH, bufferZone, cellChecker))
					r.Add(new IntPoint(x, y));

				y += objectH;
			}

			x = anchorX - objectW;
			y = anchorY;
			while (y < anchorY + anchorH)
			{
				if (CheckRect(x, y, objectW, objectH, bufferZone, cellChecker))
					r.Add(new IntPoint(x, y));

				y += objectH;
			}

			return r;
		}

		/// <summary>
		/// Decodes the cell's value: 0x0203 gives buffer 2 and data 3. The &amp; 0xFF mask undoes
		/// sign extension when the short is negative.
		/// </summary>
		private Cell _getCell(int x, int y)
		{
			var c = _cell;
			c.x = x;
			c.y = y;
			var pointer = _data.GetPointer(x - BoundsX, y - BoundsY);
			var dx = _data.Data[pointer];
			c.buffer = dx >> 8 & 0xFF;
			c.data = dx & 0xFF;
			return c;
		}

		private void _addCellBuffer(int x, int y, int v)
		{
			var p = _data.GetPointer(x - BoundsX, y - BoundsY);
			var dx = _data.Data[p];
			// The buffer count is clamped at zero, so extra unregisters cannot make it negative.
			var buffer = (dx >> 8 & 0xFF) + v;
			var data = dx & 0xFF;
			if (buffer < 0) buffer = 0;
			_data.Data[p] = (short) (data | (buffer << 8));
		}

		private void _addCellLayer(int x, int y, int layer, bool add)
		{
			var p = _data.GetPointer(x - BoundsX, y - BoundsY);
			var dx = _data.Data[p];
			var buffer = dx >> 8 & 0xFF;
			var data = dx & 0xFF;
			// Layers are bit masks, not counts, so clearing removes the bit no matter how many
			// registrations set it.
			if (add) data |= layer;
			else data &= ~layer;
			_data.Data[p] = (short) (data | (buffer << 8));
		}

		/// <summary>
		/// Searches from the end of the pool for a grid of the same size. A reused grid keeps its
		/// previous cell data and bounds, because neither this method nor ReleaseInstance clears
		/// them.
		/// </summary>
		public static SquareGrid GetInstance(int gridSize)
		{
			for (var i = Pool.Count - 1; i >= 0; i--)
			{
				var v = Pool[i];
				if (v.Size == gridSize)
				{
					Pool.RemoveAt(i);
					return v;
				}
			}

			return new SquareGrid(gridSize);
		}

		public static void ReleaseInstance(SquareGrid grid)
		{
			if (grid != null)
				Pool.Add(grid);
		}

		#region private classes

		/// <summary>
		/// Creates one Cell per array slot visited during a search, keyed by array pointer, and
		/// recycles Cell objects between searches.
		/// </summary>
		private class PathNodeProviderImpl : IPathNodeProvider
		{
			private readonly List<Cell> _freeCells = new List<Cell>(256);

			private readonly Dictionary<int, Cell> _map = new Dictionary<int, Cell>(2048);
			private readonly SquarePotShortArray _data;

			private readonly List<Cell> _usedCells = new List<Cell>(256);

			public int OffsetX;
			public int OffsetY;

			public PathNodeProviderImpl(SquarePotShortArray data)
			{
				_data = data;
			}

			/// <summary>
			/// Returns cells left over from a search that never reached onSearchEnd.
			/// </summary>
			public void onSearchStart()
			{
				if (_usedCells.Count != 0)
				{
					_freeCells.AddRange(_usedCells);
					_usedCells.Clear();
					_map.Clear();
				}
			}

			/// <summary>
			/// Within one search, repeated requests for the same slot return the same Cell, so path
			/// data builds up on it. A fresh or recycled cell gets its path data reset and a
			/// snapshot of the slot's buffer and layer bits.
			/// </summary>
			public PathNode getNode(int x, int y)
			{
				var p = _data.GetPointer(x - OffsetX, y - OffsetY);
				var cell = _map.Get(p);
				if (cell != null) return cell;

				if (_freeCells.Count != 0)
				{
					cell = _freeCells[_freeCells.Count - 1];
					_freeCells.RemoveAt(_freeCells.Count - 1);
				}
				else
				{
					cell = new Cell();
				}

				var dx = _data.Data[p];
				cell.resetPathData();
				cell.x = x;
				cell.y = y;
				cell.buffer = dx >> 8 & 0xFF;
				cell.data = dx & 0xFF;
				_map[p] = cell;
				_usedCells.Add(cell);
				return cell;
			}

			/// <summary>
			/// Moves every used cell back to the free list, ready for the next search.
			/// </summary>
			public void onSearchEnd()
			{
				_map.Clear();
				_freeCells.AddRange(_usedCells);
				_usedCells.Clear();
			}
		}

		/// <summary>
		/// Serves both as a pathfinding node and as the read-only cell view that checkers see.
		/// </summary>
		private class Cell : PathNode, IGridCell
		{
			public int buffer;
			public int data;

			public int X => x;
			public int Y => y;
			public int BufferZoneCount => buffer;
			/// <summary>
			/// Only layer bits count toward being empty; a cell that only has buffer zones still
			/// counts as empty.
			/// </summary>
			public bool IsEmpty => data == 0;
			public bool HasObjectAtLayer(int layer) => (data & layer) != 0;
		}

		#endregion
	}
}
