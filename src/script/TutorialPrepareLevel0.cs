/*
 * Supplies a one-shot LevelTrigger for level 0 and a command that loads PopupHarvest, two drag
 * pickouts, the gingerbread face link, the BubbleFon5 and BubbleImg5 assets, the base resources
 * and the object assets for 817 through one loader.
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

	class TutorialPrepareLevel0: TutorialPrepareAbstract
	{
		[Inject]public LevelsProxy LevelsProxy;
		protected override ITrigger InitTrigger( )
		{
			// LevelTrigger checks only once at start, so if either level is below 0 the trigger
			// stays pending with nothing listening.
			return new LevelTrigger(){
				LevelsProxy = LevelsProxy,
				TargetLevel = 0,
			};
		}
		protected override IAsyncCom InitCommand()
		{
			List<AssetLink> list = new List<AssetLink>();
			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PopupHarvest"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDHarvest"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDSeedWheat"));

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGingerbreadFace));
				
			list.Add(AssetKeys.BubbleFon5);
			list.Add(AssetKeys.BubbleImg5);
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,817);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
