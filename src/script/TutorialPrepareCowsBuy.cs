/*
 * Supplies a LevelTriggerAwait for level 5, the same level as TutorialPrepareCowsBuild, and a
 * command that loads WindowAnimals, two pickout prefabs from the ui bundle, the gingerbread face
 * link, the base resources and the object assets for 817 and 17 through one loader.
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

	class TutorialPrepareCowsBuy: TutorialPrepareAbstract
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
			list.Add(AssetLink.GameObjectFactoryMethod("ui_animals", "WindowAnimals"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutClickRightTop"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDFeedCow"));

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGingerbreadFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,817);
			AddObjectsAsset(list,17);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
