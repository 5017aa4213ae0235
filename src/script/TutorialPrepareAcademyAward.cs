/*
 * Supplies a LevelTriggerAwait for level 10 and a command that loads the award window, the owl
 * face link, the base resources and the object assets for 5047 through one loader.
 * TutorialPrepareService creates this class for the key AcademyUpgrade.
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

	class TutorialPrepareAcademyAward: TutorialPrepareAbstract
	{
		[Inject]public LevelsProxy LevelsProxy;
		[Inject]public SignalMng SignalMng;
		protected override ITrigger InitTrigger( )
		{
			return new LevelTriggerAwait(){
				LevelsProxy = LevelsProxy,
				SignalMng = SignalMng,
				TargetLevel = 10,
			};
		}
		protected override IAsyncCom InitCommand()
		{
			List<AssetLink> list = new List<AssetLink>();
			list.Add(AssetLink.GameObjectFactoryMethod("ui_academy_award", "WindowAcademyAward"));

			list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIOwlFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,5047);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
