/*
 * Supplies a LevelTriggerAwait for level 7 and a command that loads WindowBalancer2, BoxPopup and
 * WindowOpenBox, the gypsy face link, the base resources and the object assets for 824 through one
 * loader. Its trigger level matches TutorialPrepareTrash, so both can start preparing at the same
 * level-up.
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

	class TutorialPrepareBalancerUnpack: TutorialPrepareAbstract
	{
		[Inject]public LevelsProxy LevelsProxy;
		[Inject]public SignalMng SignalMng;
		protected override ITrigger InitTrigger( )
		{
			return new LevelTriggerAwait(){
				LevelsProxy = LevelsProxy,
				SignalMng = SignalMng,
				TargetLevel = 7,
			};
		}
		protected override IAsyncCom InitCommand()
		{
			List<AssetLink> list = new List<AssetLink>();
			list.Add(AssetLink.GameObjectFactoryMethod("ui_balancer", "WindowBalancer2"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui_balancer", "BoxPopup"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui_box_open", "WindowOpenBox"));

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGypsyFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,824);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
