/*
 * Holds the saved state of the labels module: an access flag, an activation time, controller
 * states by type and active labels by id. fromBuffer fills it from the server reply. addLabel and
 * deleteLabel keep the label map current and fire updateSgn, which is created on first read.
 */
using UnityEngine;

namespace Brirerix.modules.labels.data
{
	public class LabelsStateInfo : IAccessableInfo
	{
		private System.Collections.Generic.Dictionary<int, Brirerix.modules.labels.data.LabelControllerStateInfo> _controllersInfo;

		private System.Collections.Generic.Dictionary<int, Brirerix.modules.labels.data.LabelStateInfo_Base> _labelsMap;

		private bool _isAccess;

		private int _timestampActivate;

		private org.osflash.signals.Signal _updateSgn;

		public LabelsStateInfo()
		{
			_controllersInfo = new System.Collections.Generic.Dictionary<int, Brirerix.modules.labels.data.LabelControllerStateInfo>();
			_labelsMap = new System.Collections.Generic.Dictionary<int, Brirerix.modules.labels.data.LabelStateInfo_Base>();
		}

		public virtual bool isAccess
		{
			get
			{
				return _isAccess;
			}
			set
			{
				_isAccess = value;
			}
		}

		public virtual int timestampActivate
		{
			get
			{
				return _timestampActivate;
			}
			set
			{
				_timestampActivate = value;
			}
		}

		/// <summary>
		/// Состояния контроллеров - ключ: тип контроллера
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<int, Brirerix.modules.labels.data.LabelControllerStateInfo> controllersInfo
		{
			get
			{
				return _controllersInfo;
			}
		}

		/// <summary>
		/// Активные бейджики - ключ: id
		/// </summary>
		public virtual System.Collections.Generic.Dictionary<int, Brirerix.modules.labels.data.LabelStateInfo_Base> labelsMap
		{
			get
			{
				return _labelsMap;
			}
		}

		public virtual org.osflash.signals.Signal updateSgn
		{
			get
			{
				org.osflash.signals.Signal signal;
				if (_updateSgn != null)
				{
					signal = _updateSgn;
				}
				else
				{
					signal = (_updateSgn = new org.osflash.signals.Signal());
				}
				return signal;
			}
		}

		/// <summary>
		/// When the access flag is false nothing more is read, and both maps stay as they were.
		/// Otherwise it reads an int activation time, a byte count of controller states (at most
		/// 255), then a short count of labels. Example: true, a time, 2, two controller records, 3,
		/// three label records. Entries with a repeated key overwrite earlier ones.
		/// </summary>
		public virtual void fromBuffer(global::ByteArray buffer)
		{
			_isAccess = buffer.ReadBoolean();
			if (_isAccess)
			{
				_timestampActivate = buffer.ReadInt();
				int count = (int)buffer.ReadByte();
				while (count > 0)
				{
					Brirerix.modules.labels.data.LabelControllerStateInfo labelControllerStateInfo = Brirerix.modules.labels.data.LabelControllerStateInfo.fromBuffer(buffer);
					_controllersInfo[labelControllerStateInfo.type] = labelControllerStateInfo;
					count--;
				}
				count = (int)buffer.ReadShort();
				while (count > 0)
				{
					Brirerix.modules.labels.data.LabelStateInfo_Base labelStateInfo_Base = global::Brirerix.modules.labels.data.LabelStateInfo_fct.inst.fromBuffer(buffer);
					_labelsMap[labelStateInfo_Base.id] = labelStateInfo_Base;
					count--;
				}
			}
		}

		public virtual bool hasController(int type)
		{
			return _controllersInfo.ContainsKey(type);
		}

		/// <summary>
		/// Deleting first destroys any previous label with that id and fires updateSgn, so a
		/// replacement fires updateSgn twice.
		/// </summary>
		public virtual void addLabel(Brirerix.modules.labels.data.LabelStateInfo_Base label)
		{
			if (label == null)
			{
				return;
			}
			deleteLabel(label.id);
			_labelsMap[label.id] = label;
			_update();
		}

		public virtual bool hasLabel(int labelId)
		{
			return _labelsMap.ContainsKey(labelId);
		}

		public virtual Brirerix.modules.labels.data.LabelStateInfo_Base getLabel_byId(int labelId)
		{
			return global::Glib.utils.Extensions.Get<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>(_labelsMap, labelId);
		}

		/// <summary>
		/// Unknown ids are ignored without firing updateSgn. A stored label is destroyed before
		/// removal, which clears its state listeners.
		/// </summary>
		public virtual void deleteLabel(int labelId)
		{
			if (!hasLabel(labelId))
			{
				return;
			}
			global::Brirerix.modules.labels.data.LabelStateInfo_Base labelStateInfo_Base = global::Glib.utils.Extensions.Get<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>(_labelsMap, labelId);
			if (labelStateInfo_Base != null)
			{
				labelStateInfo_Base.destroy();
			}
			_labelsMap.Remove(labelId);
			_update();
		}

		/// <summary>
		/// Dispatches only if updateSgn was read before.
		/// </summary>
		private void _update()
		{
			if (_updateSgn != null)
			{
				_updateSgn.dispatch();
			}
		}
	}
}
