/*
 * Keeps one object model on the current location for each box slot that is not empty, stored in
 * BoxProxy.ObjectModels and keyed by slot index. When execute runs, it builds models without
 * animation for slots that are already filled. It then subscribes to BoxSignals.SlotStateChanged,
 * so later changes add a model with the "anim_in" transition or remove it. Each add or remove is
 * reported through SlotMediatorAdded or SlotMediatorRemoved after the dictionary has been updated.
 */
namespace Brirerix.controller.balancer
{
    using UnityEngine;
    using Mivotix.Di;
    using global::Glib.utils.commands;

    using Brirerix.confs;
    using Brirerix.model.box;
    using Brirerix.locations.cmds;
    using Brirerix.gameObjs;
    using Brirerix.objects.brirerixObject.view;
    using Brirerix.model.proxy;
    using Brirerix.objects;

    public class BoxMediatorHandler:Command
    {
        #region INJECT
        [Inject] public BoxProxy BoxProxy;
        [Inject] public BoxSignals BoxSignals;
        [Inject] public ILocationCmds  LocationCmds;
        [Inject] public BrirerixObjectProxy BrirerixObjectProxy;
        [Inject] public IBrirerixObjectModelFactory BrirerixObjectModelFactory;
        [Inject] public Brirerix.locations.ILocationModule LocationModule;
        #endregion



        public  override void execute()
        {
            base.execute();
        
            // The initial pass skips animation because these slots were filled before the handler
            // started listening.
            foreach (var slot in BoxProxy.BoxSlotModels)
            {
                if (slot.State != BoxSlotStates.EMPTY)
                    addMediator(slot, false);
            }

            // The subscription stays after the command finishes, so slot changes from any later
            // command keep the location in sync.
            BoxSignals.SlotStateChanged.add(slotStateChanged);
        }

        void slotStateChanged(int boxIndex)
        {
            // The slot's current state decides the action, so one signal both places and clears
            // models.
            BoxSlotModel slot = BoxProxy.GetSlotModel(boxIndex, true);
            if (slot.State == BoxSlotStates.EMPTY)
            {
                removeMeditor(slot);
            }
            else
            {
                addMediator(slot, true);
            }
        }

        void removeMeditor(BoxSlotModel slot)
        {
            // Nothing to remove if no model was ever made for this slot.
            if (!BoxProxy.ObjectModels.ContainsKey(slot.Index))
                return;

            // The location object is removed first, then the dictionary entry, so
            // SlotMediatorRemoved listeners already see the entry gone.
            LocationCmds.RemoveObject(BoxProxy.ObjectModels[slot.Index]);
            BoxProxy.ObjectModels.Remove(slot.Index);
            BoxSignals.SlotMediatorRemoved.dispatch(slot.Index);
        }

        void addMediator(BoxSlotModel slot, bool useAnim)
        {
            // The guard keeps at most one model per slot, so a repeated non-empty state change
            // does not add a duplicate object.
            if (BoxProxy.ObjectModels.ContainsKey(slot.Index))
                return;

            // The object info comes from the mediator id configured for the slot's box type, not
            // from the slot itself.
            ObjectInfo info = BrirerixObjectProxy.GetObjectInfo(BoxProxy.GetMediatorId(slot.BoxId));
            StateModel stateModel = new StateModel(-1)
            {
                Id = info.Id,
                Uid = Brirerix.objects.BrirerixObjectUids.GetVirtualUid()
            };

            Vector3 pos = BoxProxy.GetBoxCellPosition(slot.Index);
            // The cell position is truncated to whole numbers, so a cell at (3.7, 2.2) is stored
            // as (3, 2).
            stateModel.SetPosition((int)pos.x, (int)pos.y);

            BoxObjectModel objectModel = BrirerixObjectModelFactory.CreateModel(info, stateModel) as BoxObjectModel;
            objectModel.BoxSlotIndex = slot.Index;

            LocationCmds.AddObject(objectModel, LocationModule.Current);

            // Stored before the signal is dispatched, so listeners can look up the model by slot
            // index.
            BoxProxy.ObjectModels[slot.Index] = objectModel;
            BoxSignals.SlotMediatorAdded.dispatch(slot.Index);


            // The mediator exists only when there is a current location, and only slots filled
            // after start-up animate in.
            if (useAnim && LocationModule.Current != null)
            {
                BrirerixObjectMediator mediator = LocationModule.Current.GetMediator(objectModel.Uid);
                if (mediator != null)
                    mediator.PlayTransition("anim_in", true);

            }

        }
    }
}
