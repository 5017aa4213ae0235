/*
 * Maps each box slot model to its time handler; Add goes through Remove first, so any earlier
 * handler for the same slot is destroyed before the new one takes its place.
 */
namespace Brirerix.controller.box
{
    using System.Collections.Generic;
    using Brirerix.model.box;

    /// <summary>
    /// Holds at most one running time handler per box slot; removing one stops its timer.
    /// </summary>
    public class BoxTimeHandlerManager
    {
        private readonly Dictionary<BoxSlotModel, BoxTimeHandler> _handlers = new Dictionary<BoxSlotModel, BoxTimeHandler>();

        public bool Contains(BoxSlotModel slot)
        {
            return slot != null && _handlers.ContainsKey(slot);
        }

        public void Add(BoxTimeHandler handler)
        {
            // Without this the old handler would be overwritten but never destroyed, and its timer
            // would keep running.
            Remove(handler.Slot);
            _handlers[handler.Slot] = handler;
        }

        public void Remove(BoxSlotModel slot)
        {
            BoxTimeHandler handler;
            if (slot == null || !_handlers.TryGetValue(slot, out handler)) return;
            _handlers.Remove(slot);
            handler.Destroy();
        }
    }
}
