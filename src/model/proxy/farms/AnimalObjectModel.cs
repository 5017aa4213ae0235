/*
 * Holds animal building state and config. AnimalObjectModel copies the feed time, recipe state and
 * recipe uid from the AnimalStateModel in its saved state, and AnimalStateModel decodes those
 * fields from bytes. AnimalInfo exposes the animal's recipe values. FarmInfo maps a purchase index
 * to a price id and a key to a slot view.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.confs;
using Brirerix.model.proxy.recipes;
using Brirerix.objects;
using Brirerix.gameObjs;
using Glib.utils;

namespace Brirerix.model.proxy.farms
{
    public class AnimalObjectModel : BrirerixObjectModel
    {
        public int FeedTimeHint { get; set; }
        public int RecipeState { get; set; }
        public AnimalState AnimalState { get; set; }
        public int RecipeUid { get; set; }

        public AnimalInfo AnimalInfo
        {
            get { return Info.MainModuleInfo as AnimalInfo; }
        }

        protected override void init(StateModel stateModel, int currentTime)
        {
            base.init(stateModel, currentTime);
            // Reset first, so an object with no animal entry reads as empty with no recipe.
            RecipeState = AnimalStateModel.EMPTY;
            RecipeUid = -1;

            AnimalStateModel animalStateModel = stateModel.GetInfo<AnimalStateModel>(ModuleId.ANIMAL.id);
            if (animalStateModel == null)
                return;

            FeedTimeHint = animalStateModel.FeedTime;
            RecipeState = animalStateModel.State;
            RecipeUid = animalStateModel.RecipeUid;
        }
    }

    public class AnimalStateModel
    {
        public const int EMPTY = 0;
        public const int IN_RECIPE = 1;

        public int RecipeUid { get; set; } = -1;
        public int FeedTime { get; set; }
        public int State { get; set; }

        public override string ToString()
        {
            return string.Concat("AnimalStateModel[ state:", State, ", time:", FeedTime, " ]");
        }

        [System.Obsolete]
        public static AnimalStateModel parse(StateModel objectModel)
        {
            // Rewinds the buffer to 0 before decoding, so repeated parses of the same buffer read
            // from the start. With no bytes, a default model is returned.
            ByteArray bytes = objectModel.GetInfo<ByteArray>(ModuleId.ANIMAL.id);
            if (bytes != null)
            {
                bytes.Position = 0;
                return FromBuffer(bytes);
            }
            return new AnimalStateModel();
        }

        public static AnimalStateModel FromBuffer(ByteArray b)
        {
            AnimalStateModel result = new AnimalStateModel();
            // Layout: a feed time int, the state as an unsigned byte, then a recipe uid int that
            // is present only when the state is IN_RECIPE. Otherwise the uid is -1 and nothing
            // more is read.
            result.FeedTime = b.ReadInt();
            result.State = b.ReadUnsignedByte();
            result.RecipeUid = result.State == IN_RECIPE ? b.ReadInt() : -1;

            return result;
        }
    }

    public class AnimalInfo : MainModuleInfo
    {
        public RecipeInfo Recipe { get; set; }

        public int RecipeId
        {
            // -1 when no recipe is set.
            get { return Recipe?.Id ?? -1; }
        }

        public string Note { get; set; }
        /// <summary>
        /// Time and SkipId read Recipe directly, so they require Recipe to be set and throw
        /// NullReferenceException otherwise.
        /// </summary>
        public int Time => Recipe.Time;
        public int SkipId => Recipe.SkipId;
    }

    public class FarmInfo : MainModuleInfo
    {
        public int Limit;
        public int AnimalId;
        public Dictionary<string, FarmSlotViewInfo> SlotsView = new Dictionary<string, FarmSlotViewInfo>();

        public List<int> Prices;

        public int GetPriceId(int index)
        {
            if(index<0)
                throw new System.ArgumentException("index<0");

            if (Prices == null)
                throw new System.Exception("Prices==null");

            // Indexes past the end of the list reuse the last price, e.g. Prices [10, 20] gives 20
            // for index 1 and for index 5. Prices must be non-empty.
            return Prices.Count > index ? Prices[index] : Prices[Prices.Count - 1];
        }

        public FarmSlotViewInfo GetSlotViewInfo(string key)
        {
            // Null or empty keys are rejected before the lookup.
            if (string.IsNullOrEmpty(key))
                throw new System.ArgumentException("string.IsNullOrEmpty(key)");

            return SlotsView.Get(key); 
        }
    }
}
