/*
 * Parsed plant module state.
 */
using System;
using Brirerix.gameObjs;
using Brirerix.confs;

namespace Brirerix.model.proxy.plant
{
	public class PlantStateModel
	{
		public int TimestampHint;
		public int ReplaceCount;
		public int RecipeUid;
		public int PlantState;
		
		[Obsolete]
		public static PlantStateModel Parse(StateModel objectModel)
		{
			if (objectModel != null)
			{
				var arr = objectModel.GetInfo<ByteArray>(ModuleId.PLANT.id);
				if (arr != null) return FromBuffer(arr);
			}

			return new PlantStateModel();
		}

		/// <summary>
		/// Reads in this order: timestamp hint int, state byte, recipe uid int only when the state
		/// is 1, then replace count as an unsigned short. With a state of 0 the recipe uid is
		/// skipped and RecipeUid stays 0.
		/// </summary>
		public static PlantStateModel FromBuffer(ByteArray bytes)
		{
			var result = new PlantStateModel();
			result.TimestampHint = bytes.ReadInt();
			result.PlantState = bytes.ReadByte();

			if (result.PlantState == 1)
			{
				result.RecipeUid = bytes.ReadInt();
			}
			
			result.ReplaceCount = bytes.ReadUnsignedShort();
			return result;
		}
		
	}
}
