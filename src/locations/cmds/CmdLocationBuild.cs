/*
 * Turns MapData into a live location: it takes a pooled grid, wires the path finder to it and sets
 * its bounds, builds a MapArea for each closed area with known info, then creates, places and
 * modifies each saved object. BuildStart is sent before any of this and BuildFinish after the last
 * object.
 */
using Glib.utils.commands;
using Glib.pathFinder;
using Mivotix.Di;
using System;
using Brirerix.objects;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.locations.cellCheckers;
using Brirerix.confs;
using Brirerix.confs.map;
using Brirerix.gameObjs;
using Brirerix.objects.cmds;

namespace Brirerix.locations.cmds
{
	public class CmdLocationBuild : ICommand
	{
		[Inject] public LocationSignals LocationSignals;
		[Inject] public IBrirerixObjectModelFactory BrirerixObjectModelFactory;
		[Inject] public BrirerixObjectProxy BrirerixObjectsProxy;
		[Inject] public IObjectModificationManager ObjectModificationManager;
		[Inject] public ILocationCmds LocationCmds;
		[Inject] public IObjectCmds ObjectCmds;
		[Inject] public MapAreaInfoManager MapAreaInfoManager;
		[Inject] public MapAreasProxy MapAreasProxy;
		[Inject] public MapAreaProvider MapAreaProvider;
		[Inject] public IInjector Injector;

		private MapData _mapData;
		private ILocation _location;

		public CmdLocationBuild()
		{
		}

		/// <summary>
		/// Must run before execute; returns itself so setup and execution can be chained.
		/// </summary>
		public ICommand Init(ILocation location, MapData mapData)
		{
			_location = location;
			_mapData = mapData;

			return this;
		}

		public void execute()
		{
			LocationSignals.BuildStart.dispatch(_location);

			// Pooled grid, handed back by GameGrid.ReleaseInstance in CmdLocationDestroy; the path
			// finder reads its nodes from this same grid.
			_location.Grid = GameGrid.GetInstance(256);
			_location.PathFinder.pathNodeProvider = _location.Grid.PathNodeProvider;
			_location.PathFinder.heuristic = _pathFinderHeuristicFunc;
			_location.PathFinder.diagonalMovement = DiagonalMovement.Always;

			// FirstCell is a flat index into the global map, whose rows are
			// Settings.GLOBAL_MAP_WIDTH cells wide; Mat turns it into the grid's origin, and Width
			// and Height set its extent.
			_location.Grid.SetBounds(
				Mat.indexToX(_mapData.FirstCell, Settings.GLOBAL_MAP_WIDTH),
				Mat.indexToY(_mapData.FirstCell, Settings.GLOBAL_MAP_WIDTH),
				_mapData.Width,
				_mapData.Height
			);
			_location.Grid.areaCellChecker = new CellChecker_OpenArea(MapAreaProvider);

			MapAreaList mapAreaList = MapAreasProxy.GetMapAreaList(_location.PlayerGid);
			AreaItem areaItem;
			for (int i = 0; i < _mapData.Areas.Count; i++)
			{
				areaItem = _mapData.Areas[i];
				// Open areas get no MapArea; closed areas without info are skipped silently.
				if (areaItem.isOpen) continue;
				MapAreaInfo areaInfo = MapAreaInfoManager.GetMapAreaInfo(areaItem.id);
				if (areaInfo == null) continue;
				MapArea area = Injector.InstantiateUnmapped<MapArea>();
				area.Init(areaInfo);
				area.SetupView();

				mapAreaList.AddMapArea(area);
			}

			// Puts objects whose view is not created at build time ahead of those whose view is;
			// the comparer throws for any object lacking info or a main module.
			_mapData.Objects.Sort(StateModelSortFuntion);
			foreach (var stateModel in _mapData.Objects)
			{
				ObjectInfo info = BrirerixObjectsProxy.GetObjectInfo(stateModel.Id);
				if (info == null) throw new Exception("object info not found. id=" + stateModel.Id);
				BrirerixObjectModel gameObj = BrirerixObjectModelFactory.CreateModel(info, stateModel);
				ObjectCmds.InitObject(gameObj);
				_location.AddObject(gameObj);
				
				if (info.MainModuleInfo.CreateViewOnLocationBuild)
					ObjectCmds.CreateObjectView(gameObj, _location);

				// grid
				_location.Grid.AddObject(gameObj);
				// Objects not yet ready for modification are registered with
				// ObjectModificationManager instead of being modified now.
				if (gameObj.IsModificationReady)
				{
					LocationCmds.ModifyObject(gameObj, false);
				}
				else ObjectModificationManager.Register(gameObj);
			}

			LocationSignals.BuildFinish.dispatch(_location);
		}

		/// <summary>
		/// Compares only CreateViewOnLocationBuild: false sorts before true and equal flags give 0,
		/// so the unstable List.Sort may reorder objects within a group.
		/// </summary>
		private int StateModelSortFuntion(StateModel a, StateModel b)
		{
			ObjectInfo aInfo = BrirerixObjectsProxy.GetObjectInfo(a.Id);
			ObjectInfo bInfo = BrirerixObjectsProxy.GetObjectInfo(b.Id);
			if (aInfo == null) throw new Exception("object info not found. id=" + a.Id);
			if (bInfo == null) throw new Exception("object info not found. id=" + b.Id);
			if (aInfo.MainModuleInfo == null) throw new Exception("ObjectInfo.MainModuleInfo is null. id=" + a.Id);
			if (bInfo.MainModuleInfo == null) throw new Exception("ObjectInfo.MainModuleInfo is null. id=" + b.Id);
			bool aB = aInfo.MainModuleInfo.CreateViewOnLocationBuild;
			bool bB = bInfo.MainModuleInfo.CreateViewOnLocationBuild;
			if (aB == bB)
				return 0;
			if (aB)
				return 1;
			return -1;
		}

		/// <summary>
		/// Scales PathFinderHeuristic.chebyshev by one million, so an estimate of 3 becomes
		/// 3,000,000.
		/// </summary>
		private static float _pathFinderHeuristicFunc(float x, float y)
		{
			return PathFinderHeuristic.chebyshev(x, y) * 1000000f;
		}
	}
}
