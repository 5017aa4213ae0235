/*
 * Supplies a LevelTriggerAwait for level 7 and a command that loads PopupTrash, three trash drag
 * pickouts for stone, swamp and tree, the gingerbread face link, the base resources and the object
 * assets for 817 through one loader. TutorialPrepareService creates this class for the key Trash.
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

	class TutorialPrepareTrash: TutorialPrepareAbstract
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
			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PopupTrash"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDTrashStone"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDTrashSwamp"));

			list.Add(AssetLink.GameObjectFactoryMethod("ui", "PickoutDNDTrashTree"));

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIGingerbreadFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,817);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
