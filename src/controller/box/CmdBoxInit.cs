/*
 * Loads the box state from the server once. The reply sets the activation flag and timestamp and
 * appends the returned slots to BoxProxy. BoxSignals.Inited is dispatched even when no slots come
 * back.
 */
namespace Brirerix.controller.box
{
    using System.Collections.Generic;
    using Mivotix.Di;
    using global::Glib.utils.commands;

    using Brirerix.model.proxy;
    using Brirerix.model.box;
    using Brirerix.net.bridge;

    public class CmdBoxInit:Command
    {
        #region INJECT
        [Inject] public INetBridge_Box Srv;
        [Inject] public BoxProxy BoxProxy;
        [Inject] public BoxSignals BoxSignals;
        #endregion


        #region COMMAND
        public override void execute()
        {
            base.execute();

            Srv.Init().addOnce(_requestComplete);
        }
        #endregion


        #region SERVER
        void _requestComplete(bool isActivated, int timestampActivate, List<BoxSlotModel> slotModels)
        {            
            BoxProxy.IsActivated = isActivated;
            BoxProxy.TimestampAcitvate = timestampActivate;

            if (slotModels != null && slotModels.Count > 0)
            {
                // Slots are appended to whatever is already in the list rather than replacing it.
                foreach (var slot in slotModels)                
                    BoxProxy.BoxSlotModels.Add(slot);                
            }

            BoxSignals.Inited.dispatch();
        }
        #endregion
    }
}
