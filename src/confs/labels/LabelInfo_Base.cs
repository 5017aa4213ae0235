/*
 * Common label config: an int type, a trigger and a list of view entries. The list starts empty,
 * and its setter replaces the whole list.
 */
using Brirerix.items;
using System.Collections.Generic;

namespace Brirerix.confs.labels {
	public class LabelInfo_Base {

		private int _type;
		private TriggerInfo _triggerInfo;
		private List<LabelViewInfo> _viewInfo = new List<LabelViewInfo>();

		virtual public int type { get { return _type; } set { _type = value; } }

		virtual public TriggerInfo triggerInfo { get { return _triggerInfo; } set { _triggerInfo = value; } }

		virtual public List<LabelViewInfo> viewInfo { get { return _viewInfo; } set { _viewInfo = value; } }
	}

}
