/*
 * Builds label state objects of the right subclass from a type code, either read from a server
 * buffer or created fresh with defaults. Callers share the single instance in inst, which the
 * static constructor sets.
 */
using UnityEngine;

namespace Brirerix.modules.labels.data
{
	public class LabelStateInfo_fct
	{
		public static global::Brirerix.modules.labels.data.LabelStateInfo_fct inst;

		public LabelStateInfo_fct()
		{
		}

		public virtual global::Brirerix.modules.labels.data.LabelStateInfo_Base fromBuffer(global::ByteArray buffer)
		{
			// Reads an int id and a byte type, then lets the chosen subclass read the rest of the
			// record.
			int id = buffer.ReadInt();
			int type = (int)buffer.ReadByte();
			global::Brirerix.modules.labels.data.LabelStateInfo_Base info = _initInfo(id, type);
			info.fromBuffer(buffer);
			return info;
		}

		public virtual global::Brirerix.modules.labels.data.LabelStateInfo_Base factoryMethod(int id, int type, global::Brirerix.modules.labels.LabelParams labelParams)
		{
			global::Brirerix.modules.labels.data.LabelStateInfo_Base labelStateInfo_Base = _initInfo(id, type);
			labelStateInfo_Base.factoryMethod(labelParams);
			return labelStateInfo_Base;
		}

		/// <summary>
		/// Type 0 gives LabelStateInfo_Balancer and type 1 gives LabelStateInfo_Party. Any other
		/// value throws ArgumentException, which propagates out of reading the whole state buffer.
		/// </summary>
		private global::Brirerix.modules.labels.data.LabelStateInfo_Base _initInfo(int id, int type)
		{
			global::Brirerix.modules.labels.data.LabelStateInfo_Base result;
			if (type != 0)
			{
				if (type != 1)
				{
					throw new System.ArgumentException("Unknown type! type=" + type);
				}
				result = new global::Brirerix.modules.labels.data.LabelStateInfo_Party(id, type);
			}
			else
			{
				result = new global::Brirerix.modules.labels.data.LabelStateInfo_Balancer(id, type);
			}
			return result;
		}

		static LabelStateInfo_fct()
		{
			global::Brirerix.modules.labels.data.LabelStateInfo_fct.inst = new global::Brirerix.modules.labels.data.LabelStateInfo_fct();
		}
	}
}
