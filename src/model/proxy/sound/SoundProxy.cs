/*
 * Describes sounds and tracks the ones currently playing. SoundData holds the settings for one
 * sound, and SoundKeys names the string keys. SoundProxy keeps the registered sounds by key, plus
 * a map of playing sounds by integer audio id. AddPlayed and RemovePlayed keep that map current,
 * while IsPlayed and GetPlayed scan it by AudioTypes. The MusicOn and SoundOn switches are only
 * stored here.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.sound;

namespace Brirerix.model.proxy.sound
{
    /// <summary>
    /// Settings for one sound; the bundle name defaults to sound and the volume to 1.0.
    /// </summary>
    public class SoundData
    {
        public string AssetId;

        public string AssetBundleName = "sound";

        public float Volume = 1.0f;
        
        public AudioTypes Types;

        public bool IgnoreDuplicate;
        
        public bool Loop;

        public float FadeInSeconds;
        
        public float FadeOutSeconds;
    }

    /// <summary>
    /// String keys for sounds. A constant's name does not always match its value: MarketOpen is
    /// shop_open and DropBase is drop_other, so compare against the value.
    /// </summary>
    public class SoundKeys
    {
        public const string Music = "music1";
        public const string BtnClick = "btn_click";
        public const string BtnDiamonds = "btn_diamonds";
        public const string BtnCoins = "btn_coins";

        public const string PlantSew = "plant_sew";
        public const string PlantHarvest = "plant_harvest";
        
        public const string TreeSew = "tree_sew";
        public const string TreeHarvest = "tree_harvest";

        public const string CraftFoodClick0 = "craft_food_click0";
        public const string CraftFoodClick1 = "craft_food_click1";
        public const string CraftFoodStart = "craft_food_start";
        
        public const string CraftClothesClick0 = "craft_clothes_click0";
        public const string CraftClothesClick1 = "craft_clothes_click1";
        public const string CraftClothesStart = "craft_clothes_start";
        
        public const string CraftOtherClick0 = "craft_other_click0";
        public const string CraftOtherClick1 = "craft_other_click1";
        public const string CraftOtherStart = "craft_other_start";

        public const string CraftHarvest = "craft_harvest";
        
        public const string OrderOpen = "order_open";
        public const string OrderCollectAward = "order_collect_award";
        
        public const string MarketOpen = "shop_open";

        public const string LevelUp = "level_up";

        public const string EsmeraldaOpen = "esmeralda_open";
        public const string EsmeraldaBasketClick = "esmeralda_basket_click";
        public const string EsmeraldaBasketLoad = "esmeralda_basket_load";
        public const string CardsChange = "cards_change";

        public const string TrashStamp = "trash_stamp";
        public const string TrashRock = "trash_rock";
        public const string TrashHole = "trash_hole";
        public const string TrashTree = "trash_tree";
        public const string TrashRoot = "trash_root";
        public const string TrashSwamp = "trash_swamp";

        public const string DropCoins = "drop_coins";
        public const string DropTools = "drop_tools";
        public const string DropXp = "drop_xp";
        public const string DropDiamonds = "drop_diamonds";
        public const string DropBase = "drop_other";
    }

    public class SoundProxy
    {
        /// <summary>
        /// Registered sounds by key, filled by other code.
        /// </summary>
        public Dictionary<string, SoundData> Sounds = new Dictionary<string, SoundData>();

        public bool MusicOn = true;
        
        public bool SoundOn = true;

        /// <summary>
        /// Playing sounds by audio id; nothing stops the same SoundData from being stored under
        /// several ids.
        /// </summary>
        private Dictionary<int, SoundData> _played = new Dictionary<int, SoundData>();

        public SoundData GetSound(string key)
        {
            return Sounds.Get(key);
        }
        
        public bool IsPlayed(AudioTypes type)
        {
            // A linear scan using ==, so only entries whose Types equals the argument exactly
            // count.
            foreach (SoundData item in _played.Values)
            {
                if (item.Types == type)
                {
                    return true;
                }
            }
            return false;
        }

        public List<SoundData> GetPlayed(AudioTypes type)
        {
            // Returns a new list on each call, empty when nothing of that type is playing.
            List<SoundData> result = new List<SoundData>();
            foreach (SoundData item in _played.Values)
            {
                if (item.Types == type)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        public void AddPlayed(int audioId, SoundData soundData)
        {
            // Overwrites any entry already stored under the same audio id.
            _played[audioId] = soundData;
        }
        
        public void RemovePlayed(int audionId)
        {
            // Removing an id that is not present does nothing.
            _played.Remove(audionId);
        }

        public SoundData GetPlayed(int audionId)
        {
            return _played.Get(audionId);
        }
    }
}
