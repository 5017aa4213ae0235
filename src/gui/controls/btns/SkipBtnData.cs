/*
 * Plain settings for a skip button: the skip id and a remaining time value.
 */
namespace Brirerix.gui.controls.btns
{
    public class SkipBtnData
    {
        public int SkipId;
        public int TimeRemain;
    }
}
