/*
 * Holds the box feature's activation state, its slots and their states, per-box cell positions,
 * mediator ids and object models. Slot queries scan BoxSlotModels in list order. Position and
 * mediator lookups fall back to the first entry instead of failing on an unknown index or id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Brirerix.model.box;
using Brirerix.confs;
using Brirerix.objects;
using Brirerix.model.proxy;
using Glib.utils;

namespace Brirerix.model.proxy
{
    public class BoxProxy
    {
        public bool IsActivated;
        public int TimestampAcitvate;
        public TriggerInfo Trigger;
        public int Capacity;
        public Dictionary<int, BoxItemInfo> BoxItemInfos = new Dictionary<int, BoxItemInfo>();
        public List<BoxSlotModel> BoxSlotModels = new List<BoxSlotModel>();
        public List<Vector2> CellPositions = new List<Vector2>();
        public Dictionary<int, int> Mediators = new Dictionary<int, int>();
        public Dictionary<int, BrirerixObjectModel> ObjectModels = new Dictionary<int, BrirerixObjectModel>();
        public int GettedSlot = -1;

        public BrirerixObjectModel GetObjectModel(int boxIndex)
        {
            return ObjectModels.Get(boxIndex);
        }

        public BoxItemInfo GetBoxItemInfo(int boxId, bool isStrong = true)
        {
            BoxItemInfo info = BoxItemInfos.Get(boxId);
            
            if (info == null && isStrong)
                throw new ArgumentException("BoxItemInfo is null! boxId=" + boxId);
            
            return info;
        }

        public bool IsBoxMediator(int strId)
        {
            // Matches against mediator ids, which are the dictionary values rather than the box
            // ids, so this is a linear scan.
            return Mediators.ContainsValue(strId);
        }
        
        public Vector2 GetBoxCellPosition(int boxIndex)
        {
            // An out-of-range index reuses the first position; with no positions at all, the list
            // indexer throws.
            return boxIndex >= 0 && boxIndex < CellPositions.Count ? CellPositions[boxIndex] : CellPositions[0];
        }
        
        public int GetMediatorId(int boxId)
        {
            // An unknown box id gets the first mediator in enumeration order; with no mediators,
            // LINQ First throws InvalidOperationException.
            return Mediators.ContainsKey(boxId) ? Mediators[boxId] : Mediators.Values.First();
        }

        public BoxSlotModel GetSlotModel(int slotIndex, bool isStrong = true)
        {
            // Out-of-range indexes give null, which strict mode turns into an ArgumentException.
            BoxSlotModel model = slotIndex >= 0 && slotIndex < BoxSlotModels.Count ? BoxSlotModels[slotIndex] : default(BoxSlotModel);
            if (model == null && isStrong)
                throw new ArgumentException("BoxSlotModel is null! slotIndex=" + slotIndex);
            
            return model;
        }
        
        public int EmptySlotsCount()
        {
            int result = 0;
            foreach (BoxSlotModel model in BoxSlotModels)
                if (model.State == BoxSlotState.EMPTY) result++;

            return result;
        }

        public bool HasNotEmptySlot()
        {
            foreach (BoxSlotModel model in BoxSlotModels)
                if (model.State != BoxSlotState.EMPTY) return true;

            return false;
        }
        
        public bool CanStartCraft()
        {
            bool hasClosedSlot = false;

            // Any FAKE_CLOSED slot blocks crafting outright. Otherwise at least one CLOSED slot is
            // required, so an all-empty box returns false.
            foreach (BoxSlotModel model in BoxSlotModels)
            {
                if (model.State == BoxSlotState.FAKE_CLOSED)
                    return false;

                if (model.State == BoxSlotState.CLOSED)
                    hasClosedSlot = true;
            }

            return hasClosedSlot;
        }

        public BoxSlotModel GetSlotByState(int state)
        {
            // Returns the first slot in list order whose state equals the given value, or null.
            foreach (BoxSlotModel model in BoxSlotModels)
                if (model.State == state)
                    return model;
                    
            return null;
        }
    }
}
