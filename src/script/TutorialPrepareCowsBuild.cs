/*
 * Supplies a LevelTriggerAwait for level 5 and a command that loads no windows, only the
 * gingerbread face link, the base resources and the object assets for 817, 20 and 15 through one
 * loader.
 */
namespace Brirerix.script
{
	using System.Collections.Generic;
	using gui.utils;
	using Glib.utils.commands;
	using Glib.utils.triggers;
	using model.proxy;
	using comps;
	using Mivotix.Di;

	class TutorialPrepareCowsBuild: TutorialPrepareAbstract
	{
		[Inject]public LevelsProxy LevelsProxy;
		[Inject]public SignalMng SignalMng;
		protected override ITrigger InitTrigger( )
		{
			return new LevelTriggerAwait(){
				LevelsProxy = LevelsProxy,
				SignalMng = SignalMng,
				TargetLevel = 5,
			};
		}
		protected override IAsyncCom InitCommand()
		{
			List<AssetLink> list = new List<AssetLink>();
			
			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGingerbreadFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,817);
			AddObjectsAsset(list,20);
			AddObjectsAsset(list,15);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
