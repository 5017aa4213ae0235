/*
 * Holds the UI root data for each flag key and which key is current, with shortcuts to the Default
 * and Current entries. Both shortcuts read the dictionary through a Get extension from Glib.utils.
 */
using System.Collections.Generic;
using Brirerix.gui.core;
using Glib.utils;

namespace Brirerix.controller.flags
{
    public class UIFlagData
    {
        public enum FlagKeys
        {
            Default,
            CraftingBig,
            EsmeraldaAward,
        }

        public FlagKeys Current;

        public Dictionary<FlagKeys, UIRootData> UiRootDatas = new Dictionary<FlagKeys, UIRootData>();

        public UIRootData DefaultData
        {
            get { return UiRootDatas.Get(FlagKeys.Default); }
        }

        public UIRootData CurrentData
        {
            get { return UiRootDatas.Get(Current); }
        }
    }
}
