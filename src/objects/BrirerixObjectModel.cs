using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.gameObjs;
using Brirerix.gameObjs.modules;
using Brirerix.locations;
using UnityEngine;

namespace Brirerix.objects
{
	/// <summary>
	/// Base model of every object on the map: its ids, info, cell, size and flip on the grid, its
	/// lock keys and whether it is destroyed. Subclasses read their module state in init.
	/// </summary>
	public class BrirerixObjectModel
	{
		public const string DefaultLockKey = "default";

		private readonly HashSet<string> _lockKeys = new HashSet<string>();

		public int Uid { get; set; } = -1;
		public int Id { get; private set; }
		public ObjectInfo Info { get; private set; }

		public int X { get; set; }
		public int Y { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public bool IsFlipped { get; set; }

		public bool IsVirtual { get; set; }
		public bool IsDestroyed { get; set; }
		public bool IsModificationReady { get; private set; }
		public int ReplaceCount { get; set; }

		/// <summary>
		/// The rect this model holds on a game grid; GridId 0 means it is on none.
		/// </summary>
		public GameGrid.Node GridNode { get; set; }

		public Vector2 Position => new Vector2(X, Y);

		public int PositionCellIndex => Mat.coorsToIndex(X, Y, Settings.GLOBAL_MAP_WIDTH);

		/// <summary>
		/// Sets the info and applies the saved state; the factory calls it once per new model.
		/// </summary>
		public void Init(ObjectInfo info, StateModel stateModel, int currentTime)
		{
			Info = info;
			init(stateModel, currentTime);
		}

		protected virtual void init(StateModel stateModel, int currentTime)
		{
			Id = Info != null ? Info.Id : stateModel.Id;
			Uid = stateModel.Uid;
			IsVirtual = BrirerixObjectUids.IsVirtualUid(Uid);
			X = Mat.indexToX(stateModel.PositionCellIndex, Settings.GLOBAL_MAP_WIDTH);
			Y = Mat.indexToY(stateModel.PositionCellIndex, Settings.GLOBAL_MAP_WIDTH);
			IsFlipped = stateModel.IsFlipped;
			if (Info != null)
			{
				Width = Info.GetWidth(IsFlipped);
				Height = Info.GetHeight(IsFlipped);
			}
			var mod = stateModel.GetInfo<ModificatorStateModel>(ModuleId.MOD.id);
			IsModificationReady = mod != null && mod.IsReady;
		}

		/// <summary>
		/// The object stays locked while any key holds it; a key is held once, however often it
		/// locks.
		/// </summary>
		public void Lock(string key = DefaultLockKey)
		{
			_lockKeys.Add(key);
		}

		public void Unlock(string key = DefaultLockKey)
		{
			_lockKeys.Remove(key);
		}

		public bool ContainsLockKey(string key) => _lockKeys.Contains(key);

		public bool IsLocked => _lockKeys.Count > 0;

		public override string ToString()
		{
			return string.Format("{0}[id:{1}, uid:{2}, x:{3}, y:{4}]", GetType().Name, Id, Uid, X, Y);
		}
	}
}
