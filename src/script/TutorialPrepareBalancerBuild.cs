/*
 * Supplies a LevelTriggerAwait for level 6 and a command that loads WindowBalancer2, the gypsy
 * face link, the base resources and the object assets for 824 and 5030 through one loader.
 * TutorialPrepareService creates this class for the key BalancerBuild.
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

	class TutorialPrepareBalancerBuild: TutorialPrepareAbstract
	{
		[Inject]public LevelsProxy LevelsProxy;
		[Inject]public SignalMng SignalMng;
		protected override ITrigger InitTrigger( )
		{
			return new LevelTriggerAwait(){
				LevelsProxy = LevelsProxy,
				SignalMng = SignalMng,
				TargetLevel = 6,
			};
		}
		protected override IAsyncCom InitCommand()
		{
			List<AssetLink> list = new List<AssetLink>();
			list.Add(AssetLink.GameObjectFactoryMethod("ui_balancer", "WindowBalancer2"));

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGypsyFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,824);

			AddObjectsAsset(list,5030);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
