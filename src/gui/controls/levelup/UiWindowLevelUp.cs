/*
 * Level-up window whose data is the level just reached. Init builds a static reward list and
 * registers the continue and close buttons with UIInteractiveSystem under their object keys;
 * Destroy unregisters them. Each enable scrolls the list back to its start, hooks the continue
 * click and plays a sound, and disable unhooks the click. dataChanged prints the level and fills
 * the list with at most Limit rewards.
 */
using System.Collections.Generic;
using Brirerix.controller.level;
using static Brirerix.controller.level.GetLevelUpItems;
using Brirerix.controller.sound;
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.windows;
using Brirerix.gui.controls.lists;
using Brirerix.gui.core;
using TMPro;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.levelup
{
    public class UiWindowLevelUp : UiRootMediator<int, CompLevelUp>
    {
        /// <summary>
        /// Most reward entries shown; any extra entries from GetLevelUpItems are dropped in
        /// dataChanged.
        /// </summary>
        private const int Limit = 6;

        [Inject] public LevelsCommands LevelsCommands;
        [Inject] public UIInteractiveSystem UIInteractiveSystem;
        [Inject] public ISoundCmds SoundCmds;


        private UiListView<LevelItemPoint, CompItemPoint, CompListStatic> _itemList;


        protected override void init()
        {
            base.init();

            _itemList = UIBuilder.BuildStaticList<LevelItemPoint, CompItemPoint, UiLevelItemPoint>(View.ItemsList,
                this
            );

            View.BtnContinue.SetObjectKey("UiWindowLevelUp.BtnContinue");
            // Registering the key lets UIInteractiveSystem decide whether the button can be used.
            // Destroy removes the same key.
            UIInteractiveSystem.AddInteractive(View.BtnContinue.GetObjectKey());

            View.BtnContinue.LocalizeText.SetTextLink("WindowLevelUp.BtnContinue", "UI");

            View.TxtHead.SetTextLink("WindowLevelUp.Header", "UI");

            if (CloseBtn != null)
            {
                UIInteractiveSystem.AddInteractive(CloseBtn.GetObjectKey());
            }
        }


        public override void Destroy(bool destroyGameObject = true)
        {
            // Destroy may run when the view no longer has the button, so it is checked here.
            if (View.BtnContinue != null)
            {
                UIInteractiveSystem.RemoveInteractive(View.BtnContinue.GetObjectKey());
            }

            if (CloseBtn != null)
            {
                UIInteractiveSystem.RemoveInteractive(CloseBtn.GetObjectKey());
            }

            base.Destroy(destroyGameObject);
        }


        protected override void enable()
        {
            base.enable();

            // Zero is the left edge of the ScrollRect, so a reopened window starts at the first
            // reward.
            View.ScrollRect.horizontalNormalizedPosition = 0;

            // Added on every enable and removed in disable, so repeated opens do not stack
            // handlers.
            View.BtnContinue.Click.add(clicked);

            SoundCmds.Play("level_up");
        }


        private void clicked(PointerEventData obj)
        {
            // Clicks during a running window animation are ignored. A window with no Animations
            // closes at once.
            if (Animations == null || !Animations.InAnimation())
            {
                Close();
            }
        }


        protected override void disable()
        {
            View.BtnContinue.Click.remove(clicked);
            base.disable();
        }


        /// <summary>
        /// Level value while window open
        /// </summary>
        public override void dataChanged()
        {
            base.dataChanged();


            View.LevelText.text = Data.ToString();

            List<LevelItemPoint> itemPoints = LevelsCommands.GetLevelUpItems(Data);

            // The list returned by LevelsCommands is trimmed in place. For example, 9 items gives
            // RemoveRange(6, 3), keeping indices 0 to 5.
            if (itemPoints.Count > Limit)
            {
                itemPoints.RemoveRange(Limit, itemPoints.Count - Limit);
            }

            _itemList.Data = itemPoints;
        }
    }
}
