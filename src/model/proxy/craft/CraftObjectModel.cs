/*
 * Defines two craft building models built from a saved StateModel. The obsolete slot model lays
 * out its fixed slots from decoded CraftStateModel data as completed, running, queued, empty and
 * closed. The serial model keeps a waiting queue of recipe ids, whose head is in work, and a store
 * of finished products whose ids come from a running counter. Opened enlarges both the queue and
 * the store and also indexes the next closed-slot price. Each state model decodes its bytes in a
 * fixed field order, and init then copies the result into the object model.
 */
using System.Collections.Generic;
using Brirerix.confs.craft;
using Brirerix.objects;
using Brirerix.gameObjs;
using Brirerix.confs;
using Brirerix.items;

namespace Brirerix.model.proxy.craft
{
    [System.Obsolete]
    public class CraftObjectModel : BrirerixObjectModel
    {
        public CraftStates CraftState;
        public readonly List<CraftSlotModel> Slots = new List<CraftSlotModel>();
        /// <summary>
        /// Stays -1 until init copies a timer uid from saved state.
        /// </summary>
        public int TimerUid = -1;

        public int GetSlotIndex(CraftSlotModel slot)
        {
            return slot != null ? Slots.IndexOf(slot) : -1;
        }

        public CraftSlotModel GetSlotByIndex(int index)
        {
            if (index >= 0 && index < Slots.Count)
                return Slots[index];
            return null;
        }

        public CraftSlotModel GetSlotById(int slotId)
        {
            foreach (CraftSlotModel model in Slots)
            {
                if (model.LocalId == slotId) return model;
            }
            return null;
        }

        public CraftSlotModel GetFirstWaitTask()
        {
            return GetFirstSlotByState(CraftSlotStates.Wait);
        }

        public CraftSlotModel GetProccesTask()
        {
            return GetFirstSlotByState(CraftSlotStates.Process);
        }

        public CraftSlotModel GetFirstSlotByState(CraftSlotStates state)
        {
            foreach (CraftSlotModel model in Slots)
            {
                if (model.State == state) return model;
            }
            return null;
        }

        public bool HasSlotByState(CraftSlotStates state)
        {
            foreach (CraftSlotModel model in Slots)
            {
                if (model.State == state) return true;
            }
            return false;
        }

        public List<CraftSlotModel> GetSlotsByState(CraftSlotStates state)
        {
            List<CraftSlotModel> resultSlots = new List<CraftSlotModel>();
            foreach (CraftSlotModel model in Slots)
            {
                if (model.State == state) resultSlots.Add(model);
            }
            return resultSlots;
        }

        public int GetSlotsByStateCount(CraftSlotStates state)
        {
            int count = 0;
            foreach (CraftSlotModel model in Slots)
                if (model.State == state) ++count;

            return count;
        }

        public List<CraftSlotModel> GetFinishedSlots()
        {
            return GetSlotsByState(CraftSlotStates.Complete);
        }

        public bool IsAllCraftsComplete
        {
            // Every slot that is not Closed must be Complete. For example, 5 slots with 2 closed
            // and 3 complete gives true, while a single Empty or Wait slot makes it false.
            get { return Slots.Count - GetSlotsByStateCount(CraftSlotStates.Closed) == GetSlotsByStateCount(CraftSlotStates.Complete); }
        }

        public bool HasFreeSlot
        {
            get { return HasSlotByState(CraftSlotStates.Empty); }
        }

        public CraftInfo CraftInfo
        {
            get { return Info?.MainModuleInfo as CraftInfo; }
        }

        protected override void init(StateModel stateModel, int currentTime)
        {
            base.init(stateModel, currentTime);
            // Defaults are set before reading, so a missing craft entry leaves a waiting model
            // with no timer. A stored state other than WAIT or WORK also keeps WAIT.
            CraftState = CraftStates.WAIT;
            TimerUid = -1;

            CraftStateModel craftModel = stateModel.GetInfo<CraftStateModel>(ModuleId.CRAFT.id);
            if (craftModel != null)
            {
                switch (craftModel.State)
                {
                    case CraftStateModel.WAIT: CraftState = CraftStates.WAIT; break;
                    case CraftStateModel.WORK: CraftState = CraftStates.WORK; break;
                }
                TimerUid = craftModel.TimerUid;
            }

            int openSlots = craftModel != null ? craftModel.OpenSlotsCount : 0;
            List<int> finishedRecipes = craftModel != null ? craftModel.FinishedRecipes : null;
            List<int> currentRecipes = craftModel != null ? craftModel.CurrentRecipes : null;

            int countFinished = finishedRecipes != null?finishedRecipes.Count:0;
            int countCurrent = currentRecipes != null ? currentRecipes.Count : 0;

            int currentRecipeCount = 0;

            // Slots fill in order: finished recipes first, then current recipes, then empty slots
            // up to the open limit, then closed slots. For example, with 5 slots, 1 finished, 2
            // current, openSlots 1 and CraftInfo.OpenSlotsCount 3: slot 0 is Complete, 1 is
            // Process, 2 is Wait, 3 is Empty because 3 < 4, and 4 is Closed.
            for(int i=0;i< CraftInfo.Slots.Count; i++)
            {
                CraftSlotModel model = new CraftSlotModel();
                model.LocalId = i;
                Slots.Add(model);

                if (i < countFinished)
                {
                    model.State = CraftSlotStates.Complete;
                    model.RecipeUid = finishedRecipes[i];
                }
                else if (currentRecipeCount < countCurrent)
                {
                    // Only the first current recipe is running; the rest queue behind it.
                    model.State = currentRecipeCount == 0 ? CraftSlotStates.Process : CraftSlotStates.Wait;
                    model.RecipeUid = currentRecipes[currentRecipeCount];
                    currentRecipeCount++;
                }
                else if (i < openSlots + CraftInfo.OpenSlotsCount)
                {
                    model.State = CraftSlotStates.Empty;
                }
                else
                {                    
                    model.State = CraftSlotStates.Closed;
                }
            }
        }

        public bool IsFirstClosedSlot(CraftSlotModel slot)
        {
            if (slot.State != CraftSlotStates.Closed) return false;

            foreach (CraftSlotModel item in Slots)
            {
                // True only for the earliest Closed slot in list order, which is the one that
                // opens next.
                if (item.State == CraftSlotStates.Closed)
                    return item == slot;
            }
            return true;
        }
    }

    [System.Obsolete]
    public class CraftSlotModel
    {
        public int LocalId;
        public CraftSlotStates State;
        public int RecipeUid;
    }

    [System.Obsolete]
    public class CraftStateModel
    {
        public const int WAIT = 10;
        public const int WORK = 11;

        public int OpenSlotsCount;
        public int State;
        public List<int> CurrentRecipes = new List<int>();
        public List<int> FinishedRecipes = new List<int>();
        public int TimerUid;

        public static CraftStateModel FromBuffer(ByteArray bytes)
        {
            CraftStateModel model = new CraftStateModel();
            bytes.ReadInt(); //old code

            // After the leading int the layout is a state byte, a timer uid int and an open-slots
            // byte, then two lists of ints, each prefixed by a byte count: current recipes first,
            // finished second.
            model.State = bytes.ReadByte();
            model.TimerUid = bytes.ReadInt();
            model.OpenSlotsCount = bytes.ReadByte();

            int size = bytes.ReadByte();
            while (size > 0)
            {
                model.CurrentRecipes.Add(bytes.ReadInt());
                size--;
            }
            size = bytes.ReadByte();
            while (size > 0)
            {
                model.FinishedRecipes.Add(bytes.ReadInt());
                size--;
            }
            return model;
        }
    }

    public class SerialCraftObjectModel : BrirerixObjectModel
    {
        public class Product
        {
            public int ProductId;
            public int RecipeId;
        }
        /// <summary>
        /// Next product id to hand out. It starts at 0 and only increases, so ids are not reused
        /// after a product leaves Store.
        /// </summary>
        private int _completeId;

        public CraftStates CraftState;

        /// <summary>
        /// Number of extra slots bought. It adds to both WaitCapacity and StoreCapacity and is the
        /// index of the next entry in ClosedSlots.
        /// </summary>
        public int Opened = 0;
        public int Timestamp = -1;
        
        /// <summary>
        /// Recipe ids in queue order; while CraftState is WORK, the head is the recipe being
        /// produced.
        /// </summary>
        public List<int> Waiting = new List<int>();
        public List<Product> Store = new List<Product>();

        public bool HasFreeSlot { get { return WaitCapacity > Waiting.Count; } }
        /// <summary>
        /// The next free queue position is simply the end of Waiting, e.g. a capacity of 3 with 2
        /// waiting gives index 2.
        /// </summary>
        public int FirstFreeSlotIndex { get { return HasFreeSlot ? Waiting.Count: -1; } }

        public bool HasProduct()
        {
            foreach (Product item in Store)
            {
                // RecipeId -1 marks an entry that holds no product; HasProduct and ProductsCount
                // skip such entries.
                if (item.RecipeId != -1)
                    return true;
            }
            return false;
        }

        public int ProductsCount()
        {
            int n = 0;
            foreach (Product item in Store)
            {
                if (item.RecipeId != -1)
                    n++;
            }
            return n;
        }

        public SerialCraftInfo CraftInfo { get { return Info?.MainModuleInfo as SerialCraftInfo; } }
        public int CurrentRecipe { get { return CraftState == CraftStates.WORK ? Waiting[0] : -1; } }

        public Product GetProduct(int productId)
        {
            foreach (Product item in Store)
                if (item.ProductId == productId)
                    return item;
            return null;
        }

        public bool HasFreeSpace()
        {
            // Counts only real products, so entries with RecipeId -1 take no space.
            return StoreCapacity - ProductsCount() > 0;
        }

        public int GetProductIndex(int productId)
        {
            for (int i = 0; i < Store.Count; i++)
            {
                if (Store[i].ProductId == productId)
                    return i;
            }
            return -1;
        }


        public int StoreCapacity { get { return CraftInfo.StoreCapacity + Opened; } }
        public int WaitCapacity { get { return CraftInfo.OpenedSlots + Opened; } }

        public ItemPoint GetSlotToOpen()
        {
            int openIndex = Opened;
            // Null once every closed slot has been opened; with Opened 0 it offers ClosedSlots[0].
            return CraftInfo.ClosedSlots.Count > openIndex ? CraftInfo.ClosedSlots[openIndex] : null;
        }

        protected override void init(StateModel stateModel, int currentTime)
        {
            base.init(stateModel, currentTime);

            // With no stored serial craft state, the model keeps its field initializers: Opened 0,
            // Timestamp -1, and an empty queue and store.
            SerialCraftStateModel model = stateModel.GetInfo<SerialCraftStateModel>(55);
            if (model == null) return;

            switch (model.State)
            {
                case SerialCraftStateModel.Wait: CraftState = CraftStates.WAIT; break;
                case SerialCraftStateModel.Work: CraftState = CraftStates.WORK; break;
            }

            Timestamp = model.Timestamp;
            Opened = model.Opened;

            // ReadList returns null rather than an empty list for a zero count, hence these
            // checks.
            if (model.Waiting != null)
            {
                Waiting.AddRange(model.Waiting);
            }

            if (model.Completed != null)
            {
                // Each completed recipe becomes a store entry with a fresh product id, in stored
                // order.
                foreach (int recipe in model.Completed)
                    AddToCompete(recipe);
            }
        }

        public int AddToCompete(int recipeId)
        {
            Product p = new Product();
            p.RecipeId = recipeId;
            // The product id comes from the counter before the counter advances, so successive
            // calls on a fresh model return 0, 1 and 2.
            p.ProductId = _completeId;
            Store.Add(p);
            _completeId++;
            return p.ProductId;
        }
    }

    public class SerialCraftStateModel
    {
        public const int Wait = 0;
        public const int Work = 1;

        public int State;
        public int Timestamp = -1;
        public int Opened;
        public List<int> Waiting;
        public List<int> Completed;

        /// <summary>
        /// Fills this instance and returns it. A null or empty buffer leaves the defaults: State 0,
        /// which equals Wait, Timestamp -1 and null lists. The layout is a state byte, a timestamp
        /// int, an opened byte, the waiting list and the completed list.
        /// </summary>
        public SerialCraftStateModel FromBuffer(ByteArray buffer)
        {
            if (buffer == null || buffer.BytesAvailable == 0) return this;

            State = buffer.ReadByte();
            Timestamp = buffer.ReadInt();
            Opened = buffer.ReadByte();
            Waiting = ReadList(buffer);
            Completed = ReadList(buffer);
            return this;
        }

        private List<int> ReadList(ByteArray buffer)
        {
            // A byte count followed by that many shorts; a count of 0 gives null, not an empty
            // list.
            int count = buffer.ReadByte();
            if (count > 0)
            {
                List<int> waiting = new List<int>();
                while (count > 0)
                {
                    waiting.Add(buffer.ReadShort());
                    count--;
                }
                return waiting;
            }
            return null;
        }

    }
}
