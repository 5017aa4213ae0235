/*
 * Read-only cost record in which each property only exposes a private field; min starts at 1,
 * while max and baseCost start at 0.
 */
using Brirerix.items;

namespace Brirerix.confs.utils {
	public class CostInfo : AbstractInfo {
		private ItemPoint _cost;

		private int _baseCost;

		private int _max;

		private int _min = 1;

		public CostInfo() {
		}

		public virtual int max {
			get { return _max; }
		}

		public virtual int baseCost {
			get { return _baseCost; }
		}

		public virtual int min {
			get { return _min; }
		}

		public virtual ItemPoint cost {
			get { return _cost; }
		}
	}
}
