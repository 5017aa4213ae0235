/*
 * Base placement strategy that carries the injected location, object-info and map-area services
 * its subclasses use.
 */
using System;

using Mivotix.Di;
using Brirerix.confs.map;
using Brirerix.locations;
using Brirerix.modules.purgatory.model;
using Brirerix.model.proxy;
using Brirerix.utils;

namespace Brirerix.modules.purgatory.position {
	public class _Position_Base {

		[Inject]
		public ILocationModule locations;

		[Inject]
		public BrirerixObjectProxy   BrirerixObjectsInfo;

		[Inject]
		public MapAreaInfoManager areaInfoManager;



		/// <summary>
		/// Every strategy must override this, because the base version throws. The single-argument
		/// overload passes onlyFree as true.
		/// </summary>
		public virtual IntObject getPosition(PurgatoryItem data, bool onlyFree) {
			throw new Exception("Method should be override!");
		}

		public IntObject getPosition(PurgatoryItem data) {
			return this.getPosition(data, true);
		}
	}

}
