/*
 * XP bar tracking resource type 0, id 0. Its maximum is the XP needed to level up from
 * LevelsProxy.WaitingLevel, and init loads a localized max-level message that the base copies into
 * every update.
 */
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.behaviours;
using TMPro;
using UnityEngine.UI;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.mainMenu
{
    public class UiXpProgressBar : UiProgressBarResource
    {
	    [Inject] public LevelsProxy levelsProxy;
	    [Inject] public LocalizeTextProvider LocalizeTextProvider;

        public UiXpProgressBar()
        {
            // Set in the constructor so the base init copies them into the updater.
            ItemType = 0;
            ItemId = 0;
        }
        
        protected override void init()
        {
            base.init();
            // Assigned after base.init and read by the base on each update.
            _maxMessage = LocalizeTextProvider.GetUIText("MainMenu.Xp.MaxLevel");
        }

	    protected override float getMaxValue()
	    {
		    var levelUpXP = levelsProxy.GetLevelUpXP(levelsProxy.WaitingLevel);
		    return levelUpXP;
	    }
    }
}
