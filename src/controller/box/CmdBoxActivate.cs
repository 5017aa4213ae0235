/*
 * Activates the box feature and then brings up slots, timers and location objects. If BoxProxy is
 * already activated, it goes straight to completion. Otherwise it either waits for the configured
 * game-event trigger or asks the server at once. Completion runs only after a successful server
 * reply.
 */
namespace Brirerix.controller.box
{
    using Mivotix.Di;

    using global::Glib.utils.commands;
    using UnityEngine;

    using Brirerix.model.proxy;
    using Brirerix.model.box;
    using Brirerix.net;
    using Brirerix.catalystEvent;
    using Brirerix.net.bridge;

    public class CmdBoxActivate:Command
    {
        #region INJECT
        [Inject] public INetBridge_Box Srv;
        [Inject] public BoxProxy BoxProxy;
        [Inject] public BoxSignals BoxSignals;
        [Inject] public IBoxCmds BoxCmds;
        [Inject] public IServerTime ServerTime;
        [Inject] public GameEventsMng GameEventsMng;
        [Inject] public IInjector Injector;
        #endregion

        /// <summary>
        /// Held only while waiting for the trigger, so it can be destroyed once the trigger fires.
        /// </summary>
        private Brirerix.catalystEvent.TriggerHandler _activateHandler;

        #region COMMAND
        public override void execute()
        {
            base.execute();
            if (BoxProxy.IsActivated == true)
            {
                _activateComplete();
                return;
            }

            if (BoxProxy.Trigger !=null)
            {           
                _activateHandler = GameEventsMng.triggerHandler_byInfo(BoxProxy.Trigger);
                _activateHandler.add(_triggerComplete);
                _activateHandler.listen();
            }
            else
            {
                _triggerComplete();
            }
        }

        /// <summary>
        /// Slots are created before BoxMediatorHandler runs, so the handler sees the full slot
        /// list.
        /// </summary>
        void _activateComplete()
        {
            _updateSlots();
            
            BoxSignals.Activate.dispatch();
            Injector.GetInstance<Brirerix.controller.balancer.BoxMediatorHandler>().execute();
        }

        void _triggerComplete()
        {
            if ( _activateHandler != null )
            {
                // The trigger listener is released before the server request, so it cannot fire
                // twice.
                _activateHandler.destroy();
                _activateHandler = null;
            }

            Srv.Activate().addOnce(_requestComplete);
        }

        void _requestComplete(bool isAccess)
        {
            // A refused activation leaves the proxy unchanged and dispatches nothing.
            if (isAccess)
            {
                BoxProxy.IsActivated = true;
                BoxProxy.TimestampAcitvate = ServerTime.CurrentTime;
                _activateComplete();
            }
        }
        #endregion


        #region HELPERS
        void _updateSlots()
        {
            // Pads the slot list up to Capacity, and each new slot's index is its list position.
            // With Capacity 4 and two slots loaded, slots 2 and 3 are added.
            while (BoxProxy.BoxSlotModels.Count < BoxProxy.Capacity)
            {
                var box = new BoxSlotModel(BoxProxy.BoxSlotModels.Count);
                box.Timestamp = ServerTime.CurrentTime;                
                BoxProxy.BoxSlotModels.Add(box);
            }

            // Only crafting slots need a timer. Slots that are empty, complete or in START_WORK do
            // not.
            foreach(BoxSlotModel slot in BoxProxy.BoxSlotModels)
            {
                if (slot.State == BoxSlotStates.CRAFT_WORK)
                    BoxCmds.AddTimeHandler(slot.Index);
            }

        }
        #endregion
    }
}
