/*
 * Holds one label's id, type, state, timestamp and helper, either read from the server buffer or
 * created fresh. A lazily created state signal notifies listeners when the state changes.
 * Subclasses must supply _isEqualSign so a label can be matched against a LabelParams key.
 */
using UnityEngine;

namespace Brirerix.modules.labels.data
{
	public class LabelStateInfo_Base
	{
		private int _id;

		private int _type;

		private int _state;

		private int _timestamp;

		private int _helper;

		/// <summary>
		/// Created only on the first read of stateSgn, so a label nobody watches carries no signal.
		/// </summary>
		private org.osflash.signals.Signal _stateSgn;

		public LabelStateInfo_Base(int id, int type)
		{
			// -1 means no helper, and fromBuffer overwrites it only for helped states.
			_helper = -1;
			_id = id;
			_type = type;
		}

		public virtual org.osflash.signals.Signal stateSgn
		{
			get
			{
				org.osflash.signals.Signal signal;
				if (_stateSgn != null)
				{
					signal = _stateSgn;
				}
				else
				{
					signal = (_stateSgn = new org.osflash.signals.Signal());
				}
				return signal;
			}
		}

		public virtual int id
		{
			get
			{
				return _id;
			}
		}

		public virtual int type
		{
			get
			{
				return _type;
			}
		}

		/// <summary>
		/// States 1, 2 and 3 (HELPED_NOT_ACCEPT, HELPED_ACCEPT, CLOSED) count as helped; 4
		/// (DECLINED) does not.
		/// </summary>
		public virtual bool isHelped
		{
			get
			{
				return _state == 1 || _state == 2 || _state == 3;
			}
		}

		public virtual bool isNew
		{
			get
			{
				return _state == 0;
			}
		}

		public virtual int state
		{
			get
			{
				return _state;
			}
			set
			{
				// Setting the same value dispatches nothing, and a change dispatches only if
				// stateSgn was read before.
				if (_state == value)
				{
					return;
				}
				_state = value;
				if (_stateSgn != null)
				{
					_stateSgn.dispatch();
				}
			}
		}

		public virtual int timestamp
		{
			get
			{
				return _timestamp;
			}
			set
			{
				_timestamp = value;
			}
		}

		/// <summary>
		/// Пользователь, который услужил
		/// </summary>
		public virtual int helper
		{
			get
			{
				return _helper;
			}
			set
			{
				_helper = value;
			}
		}

		/// <summary>
		/// Очистка объекта
		/// </summary>
		public virtual void destroy()
		{
			// After destroy, reading stateSgn creates a new, empty signal.
			if (_stateSgn != null)
			{
				_stateSgn.removeAll();
			}
			_stateSgn = null;
		}

		public virtual bool isEqual(global::Brirerix.modules.labels.LabelParams labelParams)
		{
			// The type is checked first, so _isEqualSign only sees params whose type equals this
			// label's type.
			return labelParams != null && labelParams.type == _type && _isEqualSign(labelParams);
		}

		protected virtual bool _isEqualSign(global::Brirerix.modules.labels.LabelParams params__)
		{
			throw new System.InvalidOperationException("Method should be override!");
		}

		/// <summary>
		/// Writes the fields directly, so no state signal fires.
		/// </summary>
		public virtual void factoryMethod(global::Brirerix.modules.labels.LabelParams params__)
		{
			_state = 0;
			_timestamp = 0;
		}

		/// <summary>
		/// Record layout after the id and type: a byte for state, an int for timestamp, and an int
		/// for helper only in helped states. The fields are set directly, without firing signals.
		/// </summary>
		public virtual void fromBuffer(global::ByteArray buffer)
		{
			_state = (int)buffer.ReadByte();
			_timestamp = buffer.ReadInt();
			if (isHelped)
			{
				_helper = buffer.ReadInt();
			}
		}
	}
}
