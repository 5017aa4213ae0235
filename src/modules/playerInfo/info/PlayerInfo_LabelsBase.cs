/*
 * Base class for per-player label views. Its lookups throw unless a subclass overrides them, and
 * getLabel_bySign works on top of whatever the overridden labelsMap returns.
 */
using System;
using System.Collections.Generic;
using Brirerix.modules.labels;
using Brirerix.modules.labels.data;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_LabelsBase : PlayerInfo_Base
	{
		public PlayerInfo_LabelsBase(int gid) : base(gid)
		{
		}

		public virtual Dictionary<int, LabelStateInfo_Base> labelsMap
		{
			get { throw new Exception("Method should be override!"); }
		}

		public virtual bool hasLabel(int labelId)
		{
			throw new Exception("Method should be override!");
		}

		public virtual LabelStateInfo_Base getLabel(int labelId)
		{
			throw new Exception("Method should be override!");
		}

		public virtual List<LabelStateInfo_Base> getLabels_byType(int type)
		{
			throw new Exception("Method should be override!");
		}

		public virtual LabelStateInfo_Base getLabel_bySign(LabelParams labelParams)
		{
			// Scans labelsMap in order and returns the first label whose isEqual accepts the
			// params, or null if none matches.
			foreach (var info in labelsMap.Values)
				if (info.isEqual(labelParams))
					return info;

			return null;
		}
	}
}
