/*
 * Holds the state of one waiting slot in serial crafting: its index, crafted object, display
 * state, chosen recipe and shared observer.
 */
using Brirerix.model.proxy.craft;

namespace Brirerix.gui.controls.serialCrafting
{
    public class UISerialCraftWaitData
    {
        public enum States
        {
            Normal,
            Buy,
            Empty,
            Unvisible,
        }

        public int SlotIndex;
        public SerialCraftObjectModel ObjectModel;
        public States State;
        /// <summary>
        /// A value of -1 means no recipe; the renderers check for it to hide icons or fall back.
        /// </summary>
        public int RecipeId = -1;
        public UISerialCraftingObserver Observer;
    }
}
