/*
 * Binds the academy face of a card stat: a background image, an item point and an arrow object.
 * Validate runs the base check, then asserts all three.
 */
using Brirerix.gui.comp.item;

namespace Brirerix.gui.comp.box.statCards {
    public class CompCardStat_FaceAcademy : UIComp
    {
        public CompImage Background;
        public CompItemPoint ItemPoint;
        public UnityEngine.GameObject Arrow;
        

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Background, "Background");
            AssertNotNull(ItemPoint, "ItemPoint");
            AssertNotNull(Arrow, "Arrow");
        }
    }
}
