/*
 * Keeps an occupancy grid of placed objects on top of SquareGrid and finds free spots for new
 * ones. Each placed object carries a Node stamped with the grid's id. AddObject,
 * UpdateObjectPosition and RemoveObject register or unregister that Node's rectangle, with its
 * buffer and layer, and the stamp tells later calls whether the object belongs to this grid. Every
 * free-cell test goes through one shared CellChecker_FreeCell, whose layer and area checker each
 * caller sets first. The deploy searches try candidate rectangles in random order and return
 * IntPoint.Zero when nothing fits, and grids come from a static pool keyed by size, each handout
 * getting a fresh id.
 */
using Glib.mapGrid;
using Glib.utils;
using System;
using System.Collections.Generic;
using UnityEngine;
using Brirerix.iso;
using Brirerix.objects;
using Brirerix.locations.cellCheckers;
namespace Brirerix.locations
{
	public class GameGrid : SquareGrid
	{
		/// <summary>
		/// Each layer value is a distinct power of two, so each takes its own bit.
		/// </summary>
		public const int LayerObjects = 1;
		public const int LayerWalkers = 2;
		public const int LayerRoads = 4;
		public const int LayerBg = 8;
		/// <summary>
		/// Set only in GetInstance from a counter whose first value is 1, keeping a grid's id apart
		/// from 0, which Node uses for "not on a grid".
		/// </summary>
		private int _id;
		/// <summary>
		/// Records the rectangle an object was registered with and is stored on the model, so a
		/// later move or removal unregisters exactly that rectangle even after the model's X, Y or
		/// size have changed.
		/// </summary>
		public struct Node
		{
			public int GridId;
			public int X;
			public int Y;
			public int Width;
			public int Height;
			public int Layer;
			public int Buffer;
			
			public bool IsAddedToGrid
			{
				get
				{
					return GridId != 0;
				}
			}
			
			/// <summary>
			/// GridId is left out of the comparison, so the same footprint stamped by two different
			/// grids compares equal.
			/// </summary>
			public override bool Equals (object obj)
			{
				if ( !(obj is Node) )
				{
					return false;
				}
				var node = (Node) obj;
				return node.X == X && node.Y == Y && node.Width == Width && node.Height == Height &&
					   node.Layer == Layer && node.Buffer == Buffer;
			}
		}
		
		/// <summary>
		/// Grids handed back by ReleaseInstance wait here until GetInstance asks for the same size.
		/// </summary>
		private static readonly List<GameGrid> Pool = new List<GameGrid>();
		private static int _gridIdCounter = 0;
		/// <summary>
		/// One checker instance is shared by all searches and tests, so each caller must set both
		/// layer and areaCellChecker before use, or it inherits the previous call's settings.
		/// </summary>
		private readonly CellChecker_FreeCell _checkFreeCell = new CellChecker_FreeCell();

		private GameGrid (int gridSize) : base(gridSize)
		{
		}

		/// <summary>
		/// Extra constraint used only by canPlace with checkOpenAreas and by the nearest-position
		/// searches; CanAddNode always clears it.
		/// </summary>
		public IGridCellChecker areaCellChecker { set; get; }
		
		
		
		// ---------------------------------------------------
		// COORDINATES CONVERSIONS
		// ---------------------------------------------------
		
		public static Vector3 IsoCellToMapCoors (Vector2 v)
		{
			return IsoCellToMapCoors(v.x, v.y);
		}
		
		/// <summary>
		/// Scales the Iso screen position by 0.46 and maps screen y onto world z at height 0; a
		/// screen point (10, 20) becomes (4.6, 0, 9.2).
		/// </summary>
		public static Vector3 IsoCellToMapCoors (float x, float y)
		{
			var v = Iso.IsoToScreen(x, y);
			return new Vector3(
					v.x * 46f * 0.01f,
					0,
					v.y * 46f * 0.01f );
		}
		
		public static Vector2 MapCoorsToIsoCell (Vector3 v)
		{
			// 2.173913 is about 1/0.46, undoing the scale in IsoCellToMapCoors, and the result is
			// rounded to whole cells, where Mathf.Round sends exact halves to the even integer.
			var cell = Iso.ScreenToIso( v.x, v.z ) * 2.173913f;
			return new Vector2(Mathf.Round(cell.x), Mathf.Round(cell.y));
		}
		
		
		
		// ---------------------------------------------------
		// OBJECTS
		// ---------------------------------------------------
		
		public bool AddObject (BrirerixObjectModel objectModel)
		{
			if ( objectModel == null )
			{
				throw new ArgumentException("objectModel is null");
			}
			
			var gridNode = objectModel.GridNode;
			// An object already stamped with this grid is treated as a move, so calling AddObject
			// twice does not register its cells twice.
			if ( gridNode.GridId == _id )
			{
				return UpdateObjectPosition(objectModel);
			}
			
			var node = CreateNode(objectModel);
			if ( !CanAddNode(node) )
			{
				return false;
			}
			
			RegisterRect(node.X, node.Y, node.Width, node.Height, node.Buffer, node.Layer);
			objectModel.GridNode = node;
			return true;
		}
		
		public void RemoveObject (BrirerixObjectModel objectModel)
		{
			if ( objectModel == null )
			{
				throw new ArgumentException("objectModel is null");
			}
			
			var gridNode = objectModel.GridNode;
			if ( gridNode.GridId != _id )
			{
				return;
			}
			
			// The stored node is unregistered rather than the model's current position, since the
			// model may already have moved.
			UnregisterRect(gridNode.X, gridNode.Y, gridNode.Width, gridNode.Height, gridNode.Buffer, gridNode.Layer);
			// A GridId of 0 makes IsAddedToGrid false and makes this grid's later Contains and
			// Remove calls ignore the object.
			objectModel.GridNode = new Node { GridId = 0 };
		}
		
		public bool ContainsObject (BrirerixObjectModel objectModel)
		{
			return objectModel != null && objectModel.GridNode.GridId == _id;
		}
		
		public bool UpdateObjectPosition (BrirerixObjectModel objectModel)
		{
			if ( objectModel == null )
			{
				throw new ArgumentException("objectModel is null");
			}
			
			var gridNode = objectModel.GridNode;
			if ( gridNode.GridId != _id )
			{
				return false;
			}
			
			var newNode = CreateNode(objectModel);
			// The old rectangle is freed before the check so the object's own cells do not block a
			// move that overlaps its current spot.
			UnregisterRect(gridNode.X, gridNode.Y, gridNode.Width, gridNode.Height, gridNode.Buffer, gridNode.Layer);
			if ( !CanAddNode(newNode) )
			{
				// On failure the old rectangle is registered again, leaving the grid and the
				// model's node as they were before the call.
				RegisterRect(gridNode.X, gridNode.Y, gridNode.Width, gridNode.Height, gridNode.Buffer, gridNode.Layer);
				return false;
			}
			
			RegisterRect(newNode.X, newNode.Y, newNode.Width, newNode.Height, newNode.Buffer, newNode.Layer);
			objectModel.GridNode = newNode;
			return true;
		}
		
		
		
		// ---------------------------------------------------
		// CHECK CELL FREE
		// ---------------------------------------------------
		
		private bool CanAddNode (Node node)
		{
			// A rectangle that leaves the grid bounds is refused before any cell is inspected.
			if ( !ContainsRect(node.X, node.Y, node.Width, node.Height) )
			{
				return false;
			}
			
			_checkFreeCell.layer = node.Layer;
			// Registration only checks occupancy on the node's layer, never the open-area
			// constraint.
			_checkFreeCell.areaCellChecker = null;
			return CheckRect(node.X, node.Y, node.Width, node.Height, node.Buffer, _checkFreeCell);
		}
		
		private Node CreateNode (BrirerixObjectModel objectModel)
		{
			return new Node
			{
				GridId = _id,
				X = objectModel.X,
				Y = objectModel.Y,
				Width = objectModel.Width,
				Height = objectModel.Height,
				Buffer = objectModel.Info.BufferZoneSize,
				Layer = objectModel.Info.MapLayer
			};
		}
		
		public bool canPlace (IntRectangle rect, int mapLayer, int bufferZone, bool checkOpenAreas = false)
		{
			_checkFreeCell.layer = mapLayer;
			// With checkOpenAreas false the open-area constraint is dropped and only occupancy on
			// mapLayer is tested.
			_checkFreeCell.areaCellChecker = checkOpenAreas ? areaCellChecker : null;
			return CheckRect(rect, bufferZone, _checkFreeCell);
		}
		
		public bool canPlace (int x, int y, int w, int h, int mapLayer, int bufferZone, bool checkOpenAreas = false)
		{
			_checkFreeCell.layer = mapLayer;
			_checkFreeCell.areaCellChecker = checkOpenAreas ? areaCellChecker : null;
			return CheckRect(x, y, w, h, bufferZone, _checkFreeCell);
		}
		
		
		
		// ---------------------------------------------------
		// NEAREST POSITIONS
		// ---------------------------------------------------
		
		public IntPoint GetNearestDeployPoint (IntRectangle rect, int mapLayer, int bufferZone)
		{
			// Unlike canPlace, this search and GetNearestPositions always apply areaCellChecker.
			_checkFreeCell.layer = mapLayer;
			_checkFreeCell.areaCellChecker = areaCellChecker;
			return GetNearestDeployPoint(rect, bufferZone, _checkFreeCell, 8);
		}
		
		public List<IntPoint> GetNearestPositions (IntRectangle anchor, int objectW, int objectH, int bufferZone, int mapLayer)
		{
			_checkFreeCell.layer = mapLayer;
			_checkFreeCell.areaCellChecker = areaCellChecker;
			return GetNearestPositions(anchor, objectW, objectH, bufferZone, _checkFreeCell);
		}
		
		public IntPoint findFreeDeployObjectPoint (Brirerix.confs.ObjectInfo objectInfo, IntRectangle area, bool checkOpenAreas = false)
		{
			// Chunk side is 10, or the area's smaller side when either side is below 10; a 6×30
			// area gets 6-cell chunks.
			var maxAreaSize = 10;
			if ( !area.IsEmpty )
			{
				if ( area.width < maxAreaSize || area.height < maxAreaSize )
				{
					maxAreaSize = area.width < area.height ? area.width : area.height;
				}
			}
			
			// parse object
			var objectW = objectInfo.SizeX;
			var objectH = objectInfo.SizeY;
			var mapLayer = (int) objectInfo.MapLayer;
			var bufferZoneSize = (int) objectInfo.BufferZoneSize;
			
			// parse area
			var bx = area.x;
			var by = area.y;
			var bw = area.width;
			var bh = area.height;
			
			// parse
			var bmax = bx + bw;
			var hmax = by + bh;
			// Chunk counts per axis, rounded up so partial chunks at the far edges are kept; a
			// 25×12 area gives 3×2 = 6 chunks.
			var num = (int) Math.Ceiling( (float) bw / maxAreaSize );
			var num2 = (int) Math.Ceiling( (float) bh / maxAreaSize );
			var list = new List<int>();
			
			// create areas
			for ( int i = 0, n = num * num2;  i < n;  ++i )
			{
				list.Add(i);
			}
			
			// looking for an area
			while ( list.Count > 0 )
			{
				var index = Mat.RandomInt(0, list.Count - 1);
				var num3 = list[index];
				list.RemoveAt(index);
				// Chunk index maps to column index % num and row index / num; in the 25×12 example
				// chunk 4 is column 1, row 1, spanning x 10–20 and y 10–12 after clipping, so
				// 10×2.
				var num4 = bx + num3 % num * maxAreaSize;
				var num5 = by + num3 / num * maxAreaSize;
				var num6 = Math.Min(num4 + maxAreaSize, bmax);
				var num7 = Math.Min(num5 + maxAreaSize, hmax);
				var result = _getRandomDeployPoint(num4, num5, num6 - num4, num7 - num5, objectW, objectH, mapLayer, bufferZoneSize, checkOpenAreas);
				// IntPoint.Zero is the not-found result, and a placement found at the origin reads
				// the same way.
				if ( !result.IsZero )
				{
					return result;
				}
			}
			
			return IntPoint.Zero;
		}
		
		private IntPoint _getRandomDeployPoint (int bx, int by, int bw, int bh, int objectW, int objectH, int mapLayer, int bufferZoneSize, bool checkOpenAreas)
		{
			// Random scan directions per axis spread results over the chunk instead of always
			// favouring one corner.
			var reverseX = Mat.RandomBoolean();
			var reverseY = Mat.RandomBoolean();
			var n = new IntRectangle(0, 0, objectW, objectH);
			for ( int j = (!reverseY) ? 0 : (bh - 1);  (!reverseY) ? ( j < bh ) : (  j >= 0 );  j += ( (!reverseY) ? 1 : -1 ) )
			{
				for ( int k = (!reverseX) ? 0 : (bw - 1);  (!reverseX) ? ( k < bw ) : (  k >= 0 );  k += ( (!reverseX) ? 1 : -1 ) )
				{
					// Only the object's origin cell is kept inside the scanned area; its full
					// width and height may reach past it, and canPlace decides whether that fits.
					n.x = k + bx;
					n.y = j + by;
					if ( canPlace(n, mapLayer, bufferZoneSize, checkOpenAreas) )
					{
						return n.Position;
					}
				}
			}
			return IntPoint.Zero;
		}
		
		public IntPoint findFreeDeployObjectPointInRects (Brirerix.confs.ObjectInfo objectInfo, List<IntRectangle> rects, bool checkOpenAreas = false)
		{
			var objectW = objectInfo.SizeX;
			var objectH = objectInfo.SizeY;
			var mapLayer = (int) objectInfo.MapLayer;
			var bufferZoneSize = (int) objectInfo.BufferZoneSize;
			// A copy is consumed so the caller's list is not emptied.
			var list = new List<IntRectangle>(rects);
			while ( list.Count > 0 )
			{
				IntPoint result;
				var index = Mat.RandomInt(0, list.Count - 1);
				var intRectangle = list[index];
				list.RemoveAt(index);
				// Rectangles of at least 2×2 with more than 100 cells go through the chunked
				// random search; a 10×10 rectangle (100 cells) is scanned directly, an 11×10 one
				// (110) is chunked.
				if ( intRectangle.width >= 2 && intRectangle.height >= 2 && intRectangle.width * intRectangle.height > 100 )
				{
					result = findFreeDeployObjectPoint(objectInfo, intRectangle, checkOpenAreas);
				}
				else
				{
					result = _getRandomDeployPoint(intRectangle.x, intRectangle.y, intRectangle.width, intRectangle.height, objectW, objectH, mapLayer, bufferZoneSize, checkOpenAreas);
				}
				if ( !result.IsZero )
				{
					return result;
				}
			}
			return IntPoint.Zero;
		}
		
	
		
		// ---------------------------------------------------
		// POOLING
		// ---------------------------------------------------
		
		public static GameGrid GetInstance (int gridSize)
		{
			// Only a pooled grid whose Size matches exactly is reused; otherwise a new grid is
			// built.
			for ( var i = Pool.Count-1;  i >= 0;  --i )
			{
				var mapGrid = Pool[i];
				if ( mapGrid.Size == gridSize )
				{
					Pool.RemoveAt(i);
					// A fresh id makes Nodes stamped during the grid's earlier use no longer count
					// as belonging to it.
					mapGrid._id = ++_gridIdCounter;
					return mapGrid;
				}
			}
			
			return new GameGrid(gridSize) {_id = ++_gridIdCounter};
		}
		
		public static void ReleaseInstance (GameGrid grid)
		{
			if ( grid != null )
			{
				Pool.Add(grid);
			}
		}
	}
}
