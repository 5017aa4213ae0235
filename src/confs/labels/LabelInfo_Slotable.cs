/*
 * Label config with a list of slot-count thresholds and their limits.
 */
using System.Collections.Generic;

namespace Brirerix.confs.labels {
    public class LabelInfo_Slotable : LabelInfo_Base {
		private List<SlotsLimit> _labels = new List<SlotsLimit>();

		public List<SlotsLimit> labels {
			get { return this._labels; }
		}

		/// <summary>
		/// Scans from the end and returns the limit of the last entry, in list order, whose slots
		/// is at most slotCount. If none match, it falls back to the first entry. Example: entries
		/// (slots 0, limit 5) and (slots 3, limit 8) give 8 for slotCount 4 and 5 for slotCount 2.
		/// </summary>
		public int getLimit(int slotCount) {
            for (var i = this._labels.Count - 1; i >= 0; i--)
            {
				SlotsLimit l = this._labels[i];
				if(l.slots <= slotCount) {
					return l.limit;
				}
            }
            return _labels[0].limit;
		}
    }

}
