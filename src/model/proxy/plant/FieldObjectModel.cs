/*
 * Field object model that exposes its FieldInfo main module, or null when that module is absent or
 * of another type. On init it copies ReplaceCount from the FIELD state when one exists.
 */
using Brirerix.gameObjs;
using Brirerix.objects;
using Brirerix.confs;

using Brirerix.model.proxy.shop;
using Brirerix.model.proxy.plant;

namespace Brirerix.model.proxy.plant
{
	public class FieldObjectModel : BrirerixObjectModel
	{
		public FieldInfo FieldInfo => Info?.MainModuleInfo as FieldInfo;


		protected override void init(StateModel stateModel, int currentTime)
		{
			base.init(stateModel, currentTime);
			var state = stateModel.GetInfo<FieldStateModel>(ModuleId.FIELD.id);
			if (state != null)
			{
				ReplaceCount = state.ReplaceCount;
			}
		}

		

	}
}
