/*
 * Supplies a LevelTriggerAwait for level 9 and a command that loads two windows from the
 * ui_journal_recipe bundle, the owl face link, the base resources and the object assets for 5036
 * through one loader. TutorialPrepareService creates this class for the key AcademyBuild.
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

	class TutorialPrepareAcademyUpgrade: TutorialPrepareAbstract
	{
		[Inject]public LevelsProxy LevelsProxy;
		[Inject]public SignalMng SignalMng;
		protected override ITrigger InitTrigger( )
		{
			return new LevelTriggerAwait(){
				LevelsProxy = LevelsProxy,
				SignalMng = SignalMng,
				TargetLevel = 9,
			};
		}
		protected override IAsyncCom InitCommand()
		{
			List<AssetLink> list = new List<AssetLink>();
			list.Add(AssetLink.GameObjectFactoryMethod("ui_journal_recipe", "WindowJournalRecipe"));
            list.Add(AssetLink.GameObjectFactoryMethod("ui_journal_recipe", "WindowUpgradeRecipe"));
            list.Add(AssetLinkProxy.GetLink(AssetLinkKeys.UIOwlFace));
				
			list.AddRange(BaseResource());
			
			AddObjectsAsset(list,5036);

			return ProcessBuilder.GetAssetsLoader(list);
		}			
	}
}
