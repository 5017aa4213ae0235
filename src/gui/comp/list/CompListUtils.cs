/*
 * Declares only a predicate delegate type that decides whether an index may be selected.
 */
using Brirerix.gui.core;
using Brirerix.gui.controls.lists;
using UIWidgets;
using UnityEngine;

namespace Brirerix.gui.comp.list
{
    public class CompListUtils
    {
        public delegate bool CanSelected(int index);

      
    }
}
