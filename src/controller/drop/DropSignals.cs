/*
 * Signals of the drop system: AllDropFinished once DropProxy empties, DropItemFinished with type,
 * id and signed count per item, and StartDropPlusFlight carrying an item.
 */
using Brirerix.gui.utils;
using org.osflash.signals;
using UnityEngine;
using Brirerix.items;
using Brirerix.utils;

namespace Brirerix.controller.drop {
    public class DropSignals {

        public Signal AllDropFinished = new Signal();

        public Signal<int, int, int> DropItemFinished = new Signal<int, int, int>();

        public Signal<ItemPoint> StartDropPlusFlight = new Signal<ItemPoint>();
        
    }

}
