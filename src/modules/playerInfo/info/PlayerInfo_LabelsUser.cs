/*
 * Label view for the local player that reads from the injected LabelsMng instead of a server
 * buffer. init connects it at once, or when ReadySignal fires if the manager is not yet ready.
 * After that, each stateInfo update is passed on through _updateInfo. Without access, the lookups
 * return null or false.
 */
using System.Collections.Generic;
using Brirerix.modules.labels;
using Brirerix.modules.labels.data;
using Mivotix.Di;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_LabelsUser : PlayerInfo_LabelsBase
	{
		[Inject] public LabelsMng labels;

		public PlayerInfo_LabelsUser(int gid) : base(gid)
		{
		}
		
		
		public override Dictionary<int, LabelStateInfo_Base> labelsMap
		{
			get { return labels.isAccess ? labels.stateInfo.labelsMap : null; }
		}

		public virtual void init()
		{
			if ( labels.isAccess )
				_moduleAccessed();
			else
				labels.ReadySignal.addOnce(_moduleAccessed);
		}

		private void _moduleAccessed()
		{
			labels.stateInfo.updateSgn.add(_labelsUpdated);

			_infoAdded();
		}

		private void _labelsUpdated()
		{
			_updateInfo();
		}

		public override bool hasLabel(int labelId)
		{
			return labels.isAccess ? labels.stateInfo.hasLabel(labelId) : false;
		}

		public override LabelStateInfo_Base getLabel(int labelId)
		{
			return labels.isAccess ? labels.stateInfo.getLabel_byId(labelId) : null;
		}

		public override List<LabelStateInfo_Base> getLabels_byType(int type)
		{
			return labels.isAccess ? labels.getLabels_byType(type) : null;
		}

		public override bool isUpdatable()
		{
			// Returning false means InfoLoader_Base.getInfo never resets this object or queues a
			// server load for it.
			return false;
		}
	}
}
