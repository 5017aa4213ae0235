/*
 * Holds a field's ReplaceCount, parsed from the FIELD module bytes as one unsigned short. When
 * there is no state model or no bytes, the count defaults to zero.
 */
using Brirerix.gameObjs;
using Brirerix.confs;

namespace Brirerix.model.proxy.plant
{
	public class FieldStateModel
	{
		public FieldStateModel(int replaceCount = 0)
		{
			ReplaceCount = replaceCount;
		}

		public int ReplaceCount { get; }

		public static FieldStateModel parse(StateModel objectModel)
		{
			if (objectModel != null)
			{
				var arr = objectModel.GetInfo<ByteArray>(ModuleId.FIELD.id);
				if (arr != null) return FromBuffer(arr);
			}

			return new FieldStateModel();
		}
		public static FieldStateModel FromBuffer(ByteArray bytes)
		{
			var replaceCount = bytes.ReadUnsignedShort();
			return new FieldStateModel(replaceCount);
		}
	}
}
