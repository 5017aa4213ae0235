/*
 * Label configs keyed by their int type, plus a shared trigger.
 */
using Brirerix.items;
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.confs.labels {
	public class LabelsInfo {

		private TriggerInfo _triggerInfo;
		private Dictionary<int,LabelInfo_Base> _labels = new Dictionary<int, LabelInfo_Base>();

		virtual public TriggerInfo triggerInfo {
			get { return _triggerInfo; }
			set { _triggerInfo = value; }
		}

		virtual public Dictionary<int,LabelInfo_Base> labels {
			get { return this._labels; }
		}

		/// <summary>
		/// Uses the dictionary indexer, so a type with no label config throws KeyNotFoundException.
		/// </summary>
		virtual public LabelInfo_Base getInfo(int type) {
			return this._labels[type];
		}
	}
}
