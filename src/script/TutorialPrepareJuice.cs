/*
 * Supplies a LevelTriggerAwait for level 2 and a command that loads WindowShop,
 * PickoutClickRightBottom, the gingerbread face link, the base resources and the object assets for
 * 817 and 2012 through one loader. Its trigger level matches TutorialPrepareTrees.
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

	class TutorialPrepareJuice: TutorialPrepareAbstract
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

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGingerbreadFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,817);
			AddObjectsAsset(list,2012);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
