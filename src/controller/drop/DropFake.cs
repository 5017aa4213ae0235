/*
 * Reports drops as finished without showing them. It dispatches DropItemFinished for one item or
 * for each item of a list, negating the count when plus is false, and never touches DropProxy.
 */
using Glib.utils.commands;
using Brirerix.items;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.controller.drop {
	
	public class DropFake : ICommand {

		[Inject]
		public DropSignals dropSignals;

		private List<ItemPoint> _itemPoints;
		private ItemPoint _itemPoint;
		private bool _plus;

		public DropFake() {

		}

		public DropFake Init (List<ItemPoint> items, bool plus = true) {
			_plus = plus;
			// Each Init clears the other target, so execute reports only what the latest Init
			// supplied; with both null it dispatches nothing.
			_itemPoint = null;
			_itemPoints = items;
			return this;
		}

		public DropFake Init (ItemPoint item, bool plus = true) {
			_plus = plus;
			_itemPoints = null;
			_itemPoint = item;
			return this;
		}

		public void execute () {
			if (_itemPoints != null) {
				foreach (ItemPoint item in _itemPoints) {
					dropSignals.DropItemFinished.dispatch(item.type, item.id, _plus ? item.count : -item.count);
				}
			} else 
			if (_itemPoint != null) {
				dropSignals.DropItemFinished.dispatch(_itemPoint.type, _itemPoint.id, _plus ? _itemPoint.count : -_itemPoint.count);
			}
		}

	}
	
}
