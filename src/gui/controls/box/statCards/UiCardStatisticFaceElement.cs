/*
 * Shows one awarded item point on a statistics card face: init builds an item point child with the
 * CURRENT_X count format, and each data change forwards the ItemPoint to it.
 */
using Brirerix.gui.comp.box.statCards;
using Brirerix.gui.utils;
using Di = Mivotix.Di;

namespace Brirerix.gui.controls.box.statCards
{
    public class UiCardStatisticFaceElement : UiMediatorComposite<Brirerix.items.ItemPoint, CompCardStat_FaceElement>
    {
        [Di.Inject]
        public UIBuilder UIBuilder;
    
        private UiItemPoint _itemPoint;
        
        protected override void init()
        {
            base.init();

            _itemPoint = UIBuilder.BuildItemPoint(View.ItemPoint, this);
            _itemPoint.CountFormat = ItemPointCountFormat.CURRENT_X;
        }

        public override void dataChanged()
        {
            base.dataChanged();

            _itemPoint.Data = Data;
        }
    }
}
