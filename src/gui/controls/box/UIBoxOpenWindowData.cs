/*
 * Carries an asset link and the awarded item points that UiBoxOpenWindow shows and can extend.
 */
using System.Collections.Generic;
using Brirerix.gui.utils;
using Brirerix.items;

namespace Brirerix.gui.controls.box
{
    public class UIBoxOpenWindowData
    {
        public AssetLink AssetData;

        public List<ItemPoint> Awards;
    }
}
