/*
 * Item config for a drop item: it holds a box animation asset link and an award list that can be
 * replaced, and it reports "DropItem" as its text bundle key.
 */
using Brirerix.items;
using System.Collections.Generic;
using Glib.xml;
using Brirerix.model.items;
using Brirerix.gui.utils;

namespace Brirerix.confs {
    public class DropItemInfo : ItemInfo {
        public AssetLink BoxAnim = AssetLink.Null;

        private List<ItemPoint> _awardsList;

        public DropItemInfo() {

        }

		public virtual List<ItemPoint> awardsList {
			get { return _awardsList; }
			set { _awardsList = value; }
		}

		public override string GetTextBundleKey() { return "DropItem"; }
	}
}
