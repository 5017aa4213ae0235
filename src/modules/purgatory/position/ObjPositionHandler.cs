/*
 * Picks a placement strategy by an item's position type and asks it for a target cell index,
 * returning null when nothing fits. init must run after injection, because each strategy is
 * injected through this handler's injector as it is registered. The overloads that take an id and
 * a string build a temporary item with PurgatoryItem.factoryMethod. The overloads without onlyFree
 * pass true.
 */
using System.Collections.Generic;

using Mivotix.Di;

using Brirerix.modules;
using Brirerix.modules.purgatory.model;
using Brirerix.utils;

namespace Brirerix.modules.purgatory.position {
	/**
	 * Handler for purgatory items positions
	 */
	public class ObjPositionHandler {
		[Inject]
		public IInjector injector;



		private Dictionary<string, _Position_Base> _positions = new Dictionary<string, _Position_Base>();

		/// <summary>
		/// Uses the dictionary indexer, so a type with no registered strategy throws
		/// KeyNotFoundException.
		/// </summary>
		private _Position_Base _getPositionHandler(PurgatoryItem item) {
			return _positions[item.positionType];
		}



		public virtual void init() {
			this._addPositionHandler(PurgatoryTypes.RANDOM, new _Position_Random());
			this._addPositionHandler(PurgatoryTypes.NODE,   new _Position_Node());
			this._addPositionHandler(PurgatoryTypes.XY,     new _Position_XY());
			this._addPositionHandler(PurgatoryTypes.RECT,   new _Position_Rect());
			this._addPositionHandler(PurgatoryTypes.AREA,   new _Position_Area());
		}

		public virtual IntObject getPosition_byItem(PurgatoryItem item, bool onlyFree) {
			return _getPositionHandler(item).getPosition(item, onlyFree);
		}

		public IntObject getPosition_byItem(PurgatoryItem item) {
			return getPosition_byItem(item, true);
		}

		public virtual IntObject getPosition(int objId, string position, bool onlyFree) {
			PurgatoryItem item = PurgatoryItem.factoryMethod(objId, position);
			return getPosition_byItem(item, onlyFree);
		}

		public IntObject getPosition(int objId, string position) {
			return this.getPosition(objId, position, true);
		}

		/// <summary>
		/// Null handlers are skipped; registering the same type again replaces the earlier
		/// strategy.
		/// </summary>
		private void _addPositionHandler(string type, _Position_Base handler) {
			if (handler == null) {
				return;
			}

			injector.InjectInto(handler);
			_positions[type] = handler;
		}


	}

}
