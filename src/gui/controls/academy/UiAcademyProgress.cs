/*
 * Progress widget for academy stars. While enabled, it redraws on level changes and item upgrades,
 * and its button opens the level window. updateProgress shows the viewed level and fills the bar
 * with the stars earned beyond the current level's threshold, measured against the gap to the next
 * level's threshold.
 */
using Brirerix.controller.academy;
using Brirerix.gui.comp;
using Brirerix.gui.comp.academy;
using Brirerix.model.proxy;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.academy
{
    public class UiAcademyProgress : UiMediatorComposite<int, CompAcademyProgress>
    {
        [Inject]
        public AcademyProxy AcademyProxy;
        [Inject]
        public AcademySignals AcademySignals;
        [Inject]
        public IAcademyCmds AcademyCmds;
        protected override void disable()
        {
            AcademySignals.LevelChanged.remove(levelChanged);
            AcademySignals.ItemUpgraded.remove(itemUpgraded);
            View.Btn.Click.remove(clicked);
            base.disable();
        }
        protected override void enable()
        {
            base.enable();
            // Drawn right away so the bar is correct before any signal arrives.
            updateProgress();
            AcademySignals.LevelChanged.add(levelChanged);
            AcademySignals.ItemUpgraded.add(itemUpgraded);
            View.Btn.Click.add(clicked);
        }
        void clicked(PointerEventData obj)
        {
            AcademyCmds.ShowLevel();
        }
        void itemUpgraded(int itemId)
        {
            updateProgress();
        }
        void levelChanged()
        {
            updateProgress();
        }
        void updateProgress()
        {
            View.TxtLevel.Text = AcademyProxy.ViewedLevel.ToString();
            // At or past the last level there is no next threshold, so the bar is shown full.
            if (AcademyProxy.Level >= AcademyProxy.Levels.Count)
            {
                View.UpdateData(new ProgressBarData { Current = 1f, Min = 0, Max = 1f});
            }
            else
            {
                var prev = AcademyProxy.GetLevelInfo(AcademyProxy.Level, true);
                var next = AcademyProxy.GetLevelInfo(AcademyProxy.Level + 1, true);
                // Example: the current level needs 10 stars, the next needs 25 and 16 are earned,
                // so the bar shows 6 of 15.
                View.UpdateData(new ProgressBarData { Current = AcademyProxy.GettedStars - prev.Stars, Min = 0, Max = next.Stars - prev.Stars });
            }
        }
    }
}
