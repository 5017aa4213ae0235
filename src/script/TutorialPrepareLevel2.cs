/*
 * Supplies the same one-shot level 0 LevelTrigger as the other Level classes and a command that
 * loads WindowShop, PickoutClickRightBottom, PickoutDNDSeedCorn, the gingerbread face link, the
 * base resources and the object assets for 817 and 107 through one loader.
 */
namespace Brirerix.script
{
	using System.Collections.Generic;
	using gui.utils;
	using Glib.utils.commands;
	using Glib.utils.triggers;
	using confs.addrInfo;
	using model.proxy;
	using Mivotix.Di;

	class TutorialPrepareLevel2: TutorialPrepareAbstract
	{
		[Inject]public LevelsProxy LevelsProxy;
		protected override ITrigger InitTrigger( )
		{
			return new LevelTrigger(){
				LevelsProxy = LevelsProxy,
				TargetLevel = 0,
			};
		}
		protected override IAsyncCom InitCommand()
		{
			List<AssetLink> list = new List<AssetLink>();
			list.Add(AssetLink.GameObjectFactoryMethod("ui_shop", "WindowShop"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutClickRightBottom"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDSeedCorn"));

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGingerbreadFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,817);
			AddObjectsAsset(list,107);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
