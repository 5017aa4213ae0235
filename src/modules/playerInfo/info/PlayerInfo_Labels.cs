/*
 * Holds one player's labels in a dictionary keyed by label id. The dictionary is filled from a
 * server buffer or by setLabel, and emptied by removeLabel or toUpdate. A label that is replaced
 * or removed has destroy called on it before it leaves the map.
 */
using System.Collections.Generic;
using Brirerix.modules.labels;
using Brirerix.modules.labels.data;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_Labels : PlayerInfo_LabelsBase
	{
		/// <summary>
		/// Values may be null: getLabels_byType skips null entries, and removeLabel drops them
		/// without calling destroy.
		/// </summary>
		protected Dictionary<int, LabelStateInfo_Base> _labels = new Dictionary<int, LabelStateInfo_Base>();

		public PlayerInfo_Labels(int gid) : base(gid)
		{
		}

		public override Dictionary<int, LabelStateInfo_Base> labelsMap
		{
			get { return _labels; }
		}

		public override bool hasLabel(int labelId)
		{
			return _labels.ContainsKey(labelId);
		}

		public override LabelStateInfo_Base getLabel(int labelId)
		{
			return _labels.ContainsKey(labelId) ? _labels[labelId] : null;
		}

		public virtual void setLabel(LabelStateInfo_Base label)
		{
			if (label == null) return;

			// This destroys and drops any label already stored under the same id, so replacing a
			// label fires _updateInfo twice, once inside removeLabel and once below.
			removeLabel(label.id);

			_labels[label.id] = label;

			_updateInfo();
		}

		public virtual void removeLabel(int labelId)
		{
			if (hasLabel(labelId))
			{
				var info = _labels[labelId];
				if (info != null)
					info.destroy();

				_labels.Remove(labelId);

				_updateInfo();
			}
		}

		public override void toUpdate()
		{
			base.toUpdate();

			if (_labels != null)
				foreach (var info in _labels.Values)
					if (info != null)
						info.destroy();

			// A new dictionary replaces the old one, so a map taken earlier from labelsMap still
			// holds the destroyed labels.
			_labels = new Dictionary<int, LabelStateInfo_Base>();
		}

		public override void fromBuffer(ByteArray buffer)
		{
			// The wire format is a short count followed by that many labels. A repeated id
			// overwrites the earlier label without destroying it, and _infoAdded fires once after
			// the whole list.
			for (int i = buffer.ReadShort(); i > 0; i--)
			{
				var info = LabelStateInfo_fct.inst.fromBuffer(buffer);
				_labels[info.id] = info;
			}

			_infoAdded();
		}

		public override List<LabelStateInfo_Base> getLabels_byType(int type)
		{
			var result = new List<LabelStateInfo_Base>();

			foreach (var item in _labels.Values)
				if (item != null && item.type == type)
					result.Add(item);

			return result;
		}
	}
}
