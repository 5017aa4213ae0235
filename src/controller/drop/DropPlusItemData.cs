/*
 * Per-item animation settings. Delay postpones asset loading, and each ZLevel step moves both ends
 * of the flight 20 units toward negative z.
 */
using Brirerix.items;
using UnityEngine;

namespace Brirerix.controller.drop {
    public class DropPlusItemData {
    	public ItemPoint Item;
    	public float Delay;
        public int ZLevel;

        public string AssetKey;

        public float ScaleModifier = 1f;

        public Vector3 StartWorldUIPosition;

    }
		
}
