/*
 * Pairs a hero icon asset link with Spine display data.
 */
using Brirerix.gui.controls;
using Brirerix.gui.utils;

namespace Brirerix.model.proxy.quests
{
    public class QuestHeroData
    {
        public AssetLink HeroIcon;
        
        public UISpineData Hero;
    }
}
