/*
 * Holds one node of a debug item tree, with its label, selection flag and state strings, and looks
 * up a direct child by label.
 */
using System.Collections.Generic;

namespace Brirerix.gui.controls.debug
{
    public class DebugItemData
    {
        public bool   IsSelected = false;
        public string State = "None";
        public string RendererState { get; protected set; }
        public string Label;
        public List<DebugItemData> InnerItems;

        /// <summary>
        /// Checks only direct children and returns the first whose Label matches exactly and
        /// case-sensitively; returns null when none match or InnerItems is null.
        /// </summary>
        public DebugItemData GetByLabel(string label)
        {
            if (InnerItems == null) return null;

            foreach (var item in InnerItems)
            {
                if (item.Label == label) return item;
            }

            return null;
        }
    }
}
