/*
 * Shows a level-up reward entry and sets how its count label is formatted. Init sets the default
 * count format and hint type. After the base update, dataChanged rewrites the count text. A
 * missing text component leaves it untouched, and null data clears it.
 */
using static Brirerix.controller.level.GetLevelUpItems;
using Brirerix.gui.comp.item;
using Brirerix.gui.controls.hints;
using Brirerix.gui.utils;

namespace Brirerix.gui.controls.levelup
{
    public class UiLevelItemPoint : UiItemPoint<LevelItemPoint, CompItemPoint>
    {
        protected override void init()
        {
            base.init();

            CountFormat = ItemPointCountFormat.CURRENT_MORE_ONE;
            HintType = ItemPointHintType.LevelUpType;
        }


        public override void dataChanged()
        {
            base.dataChanged();

            if (View.MeshProTxtCount != null)
            {
                if (Data == null)
                {
                    View.MeshProTxtCount.text = string.Empty;
                    return;
                }

                // Bonus entries with a positive count use CURRENT_PLUS. Every other entry,
                // including a bonus with count 0, uses the CountFormat set in init.
                if (Data.ViewType == LevelItemTypes.Bonus && Data.count > 0)
                {
                    View.MeshProTxtCount.text = itemFormat.acceptFormat(ItemPointCountFormat.CURRENT_PLUS, Data);
                }
                else
                {
                    View.MeshProTxtCount.text = itemFormat.acceptFormat(CountFormat, Data);
                }
            }
        }
    }
}
