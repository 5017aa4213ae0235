/*
 * Supplies the same one-shot level 0 LevelTrigger as TutorialPrepareLevel0. Its loader differs
 * from that class by adding the WindowSerialCraft link and the PickoutDNDCraftBun pickout and by
 * using BubbleImg6 in place of BubbleImg5. It also loads PopupHarvest, the harvest and wheat
 * pickouts, the gingerbread face, the base resources and the object assets for 817.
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

	class TutorialPrepareLevel1: TutorialPrepareAbstract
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
			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.WindowSerialCraft));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PopupHarvest"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDCraftBun"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDHarvest"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDSeedWheat"));

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGingerbreadFace));
				
			list.Add(AssetKeys.BubbleFon5);
			list.Add(AssetKeys.BubbleImg6);
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,817);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
