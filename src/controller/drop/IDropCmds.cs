/*
 * Declares drop commands: adding items from a call-data object, removing item lists with an
 * optional origin given as a grid cell, a world UI position or a RectTransform, box drops tied to
 * an asset link, a finish position per item, and fake drops where plus defaults to true.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.gui.utils;
using UnityEngine;

namespace Brirerix.controller.drop
{
    public interface IDropCmds
    {
        void Plus(DropPlusCallData items);
        void Minus(List<ItemPoint> items);
        void Minus(List<ItemPoint> items, int cellX, int cellY);
        void Minus(List<ItemPoint> items, Vector3 worldUIPosition);
        void Minus(List<ItemPoint> items, RectTransform position);

        Vector3 GetDropFinishPosition(ItemPoint item);
        void BoxDrop(List<ItemPoint> items, AssetLink assetData);
        void Fake(List<ItemPoint> items, bool plus = true);
        void Fake(ItemPoint item, bool plus = true);
    }
}
