/*
 * Draws the placement overlay shown while an object is deployed on the isometric map. Setup builds
 * a darkened mask around the base zone, a layer of rectangles marking occupied footprints, and an
 * empty mini grid. Assigning TargetObjectModel draws the object's footprint and a grid one cell
 * larger on every side, and rebuilds the occupied rectangles. Update moves the footprint and grid
 * to the model's position, and Destroy removes every created GameObject. Setup must run before
 * TargetObjectModel is set, because the grid and rectangle groups are created there.
 */
using UnityEngine;
using System.Collections.Generic;

using Mivotix.Di;
using Brirerix.objects;
using Glib.utils;
using Brirerix.locations;
using Brirerix.confs.map;

namespace Brirerix.utils.shapeGfx
{
	public class DeployPlainView
	{
		[Inject]
		public MapAreaInfoManager MapAreaInfoManager;

		[Inject]
		public AppContext AppContext;

		[Inject]
		public ILocationModule LocationModule;

		private GameObject _darkAreaObject;
		private QuadsGroup _darkAreaQuadsGroup;
		private Color32 _darkAreaQuadColor;
		private Color32 _darkAreaQuadColorAlpha;

		private GameObject _rectsViewObject;
		private QuadsGroup _rectsViewQuadsGroup;
		private static Color32 _rectsViewQuadColor = Mat.GetColor32(0xCF1500, 0.5f);
		private static Color32 _preferedPositionRectColor = Mat.GetColor32(0xC00FF00, 0.5f);

		private GameObject _miniGridObject;
		private QuadsGroup _miniGridQuadsGroup;

		private GameObject _targetRectObject;
		private QuadsGroup _targetRectQuadsGroup;
		private BrirerixObjectModel _targetObjectModel;

		public int TargetMapLayer
		{
			get
			{
				// With no target the layer is 1, so the occupied rectangles then cover objects on
				// layer 1 only.
				return _targetObjectModel?.Info.MapLayer ?? 1;
			}
		}

		/// <summary>
		/// Starts true, so the first footprint drawn uses the can-deploy color.
		/// </summary>
		private bool _isPossibleToDeploy = true;
		public bool IsPossibleToDeploy
		{
			get
			{
				return _isPossibleToDeploy;
			}
			set
			{
				// Only a real change redraws the footprint, choosing between its two colors.
				if (_isPossibleToDeploy == value)
					return;
				
				_isPossibleToDeploy = value;
				RedrawTargetRect();
			}
		}

		public BrirerixObjectModel TargetObjectModel
		{
			get
			{
				return _targetObjectModel;
			}

			set
			{
				// The old footprint is cleared first. With a null model it stays cleared, the grid
				// is emptied, and the rectangles are rebuilt for layer 1.
				ClearTargetRect();
				_targetObjectModel = value;
				if (_targetObjectModel != null)
				    RedrawTargetRect();
				else
					ClearTargetRect();
				RedrawMiniGrid();
				UpdateRectsView();
				// Update then places the new footprint and grid at the model's cell.
				Update();
			}
		}

		private IntRectangle _preferedPositionRect = IntRectangle.empty;
		public IntRectangle PreferedPositionRect
		{
			get
			{
				return _preferedPositionRect;
			}
			set
			{
				// An equal rectangle skips rebuilding every occupied-footprint quad.
				if (_preferedPositionRect.Equals(value))
					return;
				
				_preferedPositionRect = value;
				UpdateRectsView();
			}
		}

		private void RedrawTargetRect()
		{
			// The footprint object is created on the first draw and reused afterwards. It sits at
			// the world layer's origin, so quad vertices are in world-layer space.
			if (_targetRectObject == null)
			{
				_targetRectObject = new GameObject("DeployPlainView._targetRectObject");
				_targetRectObject.transform.parent = AppContext.WorldLayer.transform;
				_targetRectObject.transform.localPosition = default(Vector3);

				_targetRectQuadsGroup = _targetRectObject.AddComponent<QuadsGroup>();
			}

			_targetRectQuadsGroup.RemoveQuadModels();
			QuadModel quadModel = new QuadModel();
			// The quad is built at cell 0,0 and placed by moving its GameObject in Update, so
			// moving the target needs no mesh rebuild. Its size depends on IsFlipped.
			quadModel.SetupIsoVertices(
				0, 0, 
				_targetObjectModel.Info.GetWidth(_targetObjectModel.IsFlipped),
				_targetObjectModel.Info.GetHeight(_targetObjectModel.IsFlipped) );
			quadModel.Color = _isPossibleToDeploy
				? Mat.GetColor32(0x54E503, 0.5f)
				: Mat.GetColor32(0xCF1500, 0.5f);
			_targetRectQuadsGroup.AddQuadModel(quadModel);
			_targetRectQuadsGroup.UpdateMesh();
		}

		private void ClearTargetRect()
		{
			if (_targetRectQuadsGroup != null)
			{
				_targetRectQuadsGroup.RemoveQuadModels();
				_targetRectQuadsGroup.UpdateMesh();
			}
		}

		public void Setup()
		{
			SetupDarkArea();
			SetupRectsView();
			SetupMiniGrid();
		}

		private void SetupRectsView()
		{
			_rectsViewObject = new GameObject("DeployPlainView._rectsViewObject");
			_rectsViewObject.transform.parent = AppContext.WorldLayer.transform;
			_rectsViewObject.transform.localPosition = default(Vector3);

			_rectsViewQuadsGroup = _rectsViewObject.AddComponent<QuadsGroup>();

			Update();
		}

		private void SetupMiniGrid()
		{
			_miniGridObject = new GameObject("DeployPlainView._miniGridObject");
			_miniGridObject.transform.parent = AppContext.WorldLayer.transform;
			_miniGridObject.transform.localPosition = default(Vector3);

			_miniGridQuadsGroup = _miniGridObject.AddComponent<QuadsGroup>();
		}

		private void RedrawMiniGrid()
		{
			_miniGridQuadsGroup.RemoveQuadModels();

			// With no target the grid mesh is refreshed empty.
			if (_targetObjectModel == null)
			{
				_miniGridQuadsGroup.UpdateMesh();
				return;
			}

			float OBJECT_WIDTH = _targetObjectModel.Info.GetWidth(_targetObjectModel.IsFlipped);
			float OBJECT_HEIGHT = _targetObjectModel.Info.GetHeight(_targetObjectModel.IsFlipped);

			float THICKNESS = .08f;
			Color32 color = Mat.GetColor32(0xFFF88F, .5f);

			// The grid covers the footprint plus one cell on each side. A 2x3 object gives HCELLS
			// 4 and VCELLS 5, which yields 3 constant-x lines at 1..3 and 4 constant-y lines at
			// 1..4, each spanning the full grid.
			float HCELLS = OBJECT_WIDTH + 2;
			float VCELLS = OBJECT_HEIGHT + 2;
			for (int i = 1; i < HCELLS; i++)
			{
				QuadModel quadModel = new QuadModel() { Color = color };
				quadModel.SetupIsoLine(i, 0, i, VCELLS, THICKNESS);
				_miniGridQuadsGroup.AddQuadModel(quadModel);
			}

			for (int i = 1; i < VCELLS; i++)
			{
				QuadModel quadModel = new QuadModel() { Color = color };
				quadModel.SetupIsoLine(0, i, HCELLS, i, THICKNESS);
				_miniGridQuadsGroup.AddQuadModel(quadModel);
			}

			_miniGridQuadsGroup.UpdateMesh();
		}

		public void Update()
		{
			if (_targetObjectModel == null)
				return;

			if (_miniGridObject != null)
				_miniGridObject.transform.localPosition = GameGrid.IsoCellToMapCoors( _targetObjectModel.Position - Vector2.one );

			if (_targetRectObject != null)
				_targetRectObject.transform.localPosition = GameGrid.IsoCellToMapCoors(_targetObjectModel.Position);
		}

		private void UpdateRectsView()
		{
			_rectsViewQuadsGroup.RemoveQuadModels();
			System.Collections.Generic.List<Brirerix.objects.BrirerixObjectModel> objs = LocationModule.Current.Objects;
			QuadModel quadModel;
			foreach (var obj in objs)
			{
				// Skips the target itself, matched by Uid, and any object on another map layer.
				if ((TargetObjectModel != null && obj.Uid == TargetObjectModel.Uid) || obj.Info.MapLayer != TargetMapLayer)
					continue;
				quadModel = new QuadModel();
				quadModel.SetupIsoVertices(obj.X, obj.Y, obj.Info.GetWidth(obj.IsFlipped), obj.Info.GetHeight(obj.IsFlipped) );
				quadModel.Color = _rectsViewQuadColor;
				_rectsViewQuadsGroup.AddQuadModel(quadModel);
			}

			// The preferred rectangle goes into the same mesh after the occupied ones, and only
			// when it is not empty.
			if (!_preferedPositionRect.IsEmpty)
			{
				quadModel = new QuadModel();
				quadModel.SetupIsoVertices(_preferedPositionRect.x, _preferedPositionRect.y, _preferedPositionRect.width, _preferedPositionRect.height);
				quadModel.Color = _preferedPositionRectColor;
				_rectsViewQuadsGroup.AddQuadModel(quadModel);
			}

			_rectsViewQuadsGroup.UpdateMesh();
		}

		private void SetupDarkArea()
		{
			MapZoneInfo mapZoneInfo = MapAreaInfoManager.GetMapZone("base");

			DarkAreaModelBuilder darkAreaModelBuilder = new DarkAreaModelBuilder();
			// The builder gets this fixed border rectangle and the base zone's rects. Its fills
			// and edges are each turned into quads below.
			IntRectangle borderRect = new IntRectangle(50, 50, 156 + 1, 176 + 1);
			DarkAreaModel darkAreaModel = darkAreaModelBuilder.Build(borderRect, mapZoneInfo.Rects);


			_darkAreaObject = new GameObject("DeployPlainView._darkAreaObject");
			_darkAreaObject.transform.parent = AppContext.WorldLayer.transform;
			_darkAreaObject.transform.localPosition = default(Vector3);

			_darkAreaQuadsGroup = _darkAreaObject.AddComponent<QuadsGroup>();

			// Fills are black at half alpha: 255 * 0.5 = 127.5, which the byte cast turns into
			// 127.
			_darkAreaQuadColor = new Color32(0, 0, 0, (byte)(255 * .5f));
			_darkAreaQuadColorAlpha = new Color32(0, 0, 0, 0);

			foreach (var fill in darkAreaModel.fills)
			{
				QuadModel quadModel = new QuadModel();
				quadModel.Color = _darkAreaQuadColor;
				quadModel.SetupIsoVertices(fill.x, fill.y, fill.width, fill.height );

				_darkAreaQuadsGroup.AddQuadModel(quadModel);
			}


			// Each edge quad runs from the edge's two points (vertices 0 and 1, half-transparent
			// black) out along their control offsets (vertices 2 and 3, fully transparent), so the
			// darkness fades out across it.
			foreach (var edge in darkAreaModel.edges)
			{
				QuadModel quadModel = new QuadModel();
				quadModel.SetVertexColor(0, _darkAreaQuadColor);
				quadModel.SetVertexColor(1, _darkAreaQuadColor);
				quadModel.SetVertexColor(2, _darkAreaQuadColorAlpha);
				quadModel.SetVertexColor(3, _darkAreaQuadColorAlpha);
				
				quadModel.SetVertexIsoPosition(0, edge.x0, edge.y0);
				quadModel.SetVertexIsoPosition(1, edge.x1, edge.y1);

				quadModel.SetVertexIsoPosition(2, edge.x0 + edge.ctrlX0, edge.y0 + edge.ctrlY0);
				quadModel.SetVertexIsoPosition(3, edge.x1 + edge.ctrlX1, edge.y1 + edge.ctrlY1);

				_darkAreaQuadsGroup.AddQuadModel(quadModel);
			}

			_darkAreaQuadsGroup.UpdateMesh();

			// The MeshRenderer only exists after the first UpdateMesh, so the sorting layer is set
			// after it.
			_darkAreaQuadsGroup.MeshRenderer.sortingLayerName = "dark_area";
		}

		public void Destroy()
		{
			// Each object is destroyed and its fields are nulled, so a later Setup builds fresh
			// objects and the footprint object is created again on its next draw.
			if (_darkAreaObject != null)
			    GameObject.Destroy(_darkAreaObject);
			_darkAreaObject = null;
			_darkAreaQuadsGroup = null;

			if (_rectsViewObject != null)
				GameObject.Destroy(_rectsViewObject);
			_rectsViewQuadsGroup = null;
			_rectsViewObject = null;

			if (_miniGridObject != null)
				GameObject.Destroy(_miniGridObject);
			_miniGridObject = null;
			_miniGridQuadsGroup = null;

			if (_targetRectObject != null)
				GameObject.Destroy(_targetRectObject);
			_targetRectObject = null;
			_targetRectQuadsGroup = null;
			_targetObjectModel = null;
		}

		/// <summary>
		/// Maps the four cell corners to map coordinates and keeps x and z, in the corner order
		/// QuadsGroup triangulates; QuadModel.SetupIsoVertices does the same with floats.
		/// </summary>
		private static void SetupQuadVertices(QuadModel quadModel, int cellX, int cellY, int objectWidth, int objectHeight)
		{
			Vector3 point1 = GameGrid.IsoCellToMapCoors(cellX + 0, cellY + 0);
			Vector3 point2 = GameGrid.IsoCellToMapCoors(cellX + objectWidth, cellY + 0);
			Vector3 point3 = GameGrid.IsoCellToMapCoors(cellX + 0, cellY + objectHeight);
			Vector3 point4 = GameGrid.IsoCellToMapCoors(cellX + objectWidth, cellY + objectHeight);

			quadModel.SetVertexPosition(0, point1.x, point1.z);
			quadModel.SetVertexPosition(1, point2.x, point2.z);
			quadModel.SetVertexPosition(2, point3.x, point3.z);
			quadModel.SetVertexPosition(3, point4.x, point4.z);
		}
	}
}
