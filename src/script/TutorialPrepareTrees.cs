/*
 * Supplies a LevelTriggerAwait for level 2 and a command that loads WindowShop,
 * PickoutClickRightBottom, PickoutDNDSeedApple, the gingerbread face link, the base resources and
 * the object assets for 817, 18 and 6001 through one loader. TutorialPrepareService creates this
 * class for the key Trees.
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

	class TutorialPrepareTrees: TutorialPrepareAbstract
	{
		[Inject]public LevelsProxy LevelsProxy;
		[Inject]public SignalMng SignalMng;
		protected override ITrigger InitTrigger( )
		{
			return new LevelTriggerAwait(){
				LevelsProxy = LevelsProxy,
				SignalMng = SignalMng,
				TargetLevel = 2,
			};
		}
		protected override IAsyncCom InitCommand()
		{
			List<AssetLink> list = new List<AssetLink>();
			list.Add(AssetLink.GameObjectFactoryMethod("ui_shop", "WindowShop"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutClickRightBottom"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDSeedApple"));

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGingerbreadFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,817);
			AddObjectsAsset(list,18);
			AddObjectsAsset(list,6001);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
