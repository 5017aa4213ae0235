/*
 * Plays "anim_out" on the old view when a plant turns into its final object, otherwise
 * "StageHarvest".
 */
using Brirerix.confs;
using Brirerix.model.proxy.plant;

namespace Brirerix.locations.cmds
{
	public class CmdLocationReplaceGnomHarvest : CmdLocationReplaceWithAnim
	{
		public CmdLocationReplaceGnomHarvest()
		{
		}

		protected override string getAnimName()
		{
			PlantInfo info = _oldObject.ObjectModel.Info.MainModuleInfo as PlantInfo;
			if (info !=  null && _newObjectId == info.FinalObjectId)
				return "anim_out";
			return "StageHarvest";
		}
	}
}
