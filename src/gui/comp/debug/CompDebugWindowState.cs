/*
 * Holds five content panels of the debug window: state list, empty placeholder, console, property
 * list and statistics.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.debug {
    public class CompDebugWindowState : UIComp
    {
        public GameObject StateList;
        public GameObject Empty;
        public GameObject Console;
        public GameObject StatePropertyList;
        public GameObject Statistic;
    }
}
