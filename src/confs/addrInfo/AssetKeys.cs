/*
 * Central string tables naming asset bundles, sprite atlases and prefab or window assets, with
 * helpers that turn atlas names into variant-qualified bundle names. BundleKeys holds bundle names
 * and two arrays grouping some of them. Atlases builds a bundle name by appending the current
 * Settings.Variant to an atlas name, then wraps it in Atlas or AssetLink objects. AssetKeys maps
 * windows, popups, drops, hints and cards to asset names, and builds a few fixed AssetLink
 * instances when the class is first used.
 */
using Brirerix.gui.utils;

namespace Brirerix.confs.addrInfo
{
	public static class BundleKeys
	{
		/// <summary>
		/// TextUi ("UI") and UI ("ui") differ only in case, so they are separate keys wherever
		/// lookup is case-sensitive.
		/// </summary>
		public const string 
		BoxOpenUI = "ui_box_open",
        UIQuest = "ui_quest_list",
        UIBalancer = "ui_balancer",
        UI = "ui",
        ui_academy_award = "ui_academy_award",
        UIBubble = "ui_bubble",
        UIGnomes = "ui_gnomes",
        UIOrders = "ui_orders",
        UICrops = "ui_crops",
        IconElements = "icons_elements",
        UIOptions = "ui_options",
        UIAcademy = "ui_journal_recipe",
        UIPayment = "ui_real_shop",
        UIDebug = "ui_debug",
        UIAmbar = "ui_ambar",
        UIStorage = "ui_storage",
        UIMapEditor = "ui_map_editor",
        UIMapStorage = "ui_map_storage",
        UIPrivacyPolicy = "ui_privacy_policy",
        UISerialCraft = "ui_crafting3",
        UISeller = "ui_seller",
        UIUpdate = "ui_update ",
        UIUpgradeHeart = "ui_upgrade_heart",
        AnimalWindow = "ui_animals",
        UIShop = "ui_shop",
        UIMailbox = "ui_news_messages",
        UIExit = "ui_exit",
        MAIN_SCENE = "mainscene",
        Fon = "fon",
        TextUi = "UI",
        TextElement = "Element",
        TextBox = "Box",
        TextStr = "Str",
        TextBooster = "Booster",
        TextBubble = "Bubbles",
        TextDropItem = "DropItem",
        TextPreloader = "Preloader",
        ChestSimple = "ui_chest_simple",
        PPRIVACY_POLICY = "PrivacyPolicy",
        USER_AGREEMENT = "UserAgreement",
        WindowAnons = "ui_banner",
        AnimationAssetBundleName = "animations",
        SoundsAssetBundleName = "sound";
        
        /// <summary>
        /// Groups four of the keys above: background, sounds, element icons and animations. The
        /// readonly modifier stops the array from being reassigned, but its elements can still be
        /// overwritten.
        /// </summary>
        public static readonly string[] BundlesFromApk ={
			Fon,
			SoundsAssetBundleName,
			IconElements,
			AnimationAssetBundleName
		};

        /// <summary>
        /// Single-entry group holding the general UI bundle key; the same readonly limit applies as
        /// above.
        /// </summary>
        public static readonly string[] PreloadBundles ={UI};
	}
    
    /// <summary>
    /// An atlas name doubles as the base of its bundle name: the bundle is the atlas name, a dot,
    /// then the current variant.
    /// </summary>
    public static class Atlases
    {
        private static string[] _names;

        #region Brirerix
        
        /// <summary>
        /// Reads Settings.Variant on every call, so a variant change only affects later calls. For
        /// example, atlas_ui with a variant of hd gives atlas_ui.hd.
        /// </summary>
        public static string GetAtlasBundleNameWithVariant (string atlasName)
        {
            return string.Format ("{0}.{1}", atlasName, Settings.Variant);
        }

        /// <summary>
        /// Builds a new Atlas on each call, whose Name is the bare key and whose Bundle is the
        /// variant-qualified name.
        /// </summary>
        public static Atlas GetAtlas(string key)
        {
            return new Atlas
            {
                Name = key,
                Bundle = GetAtlasBundleNameWithVariant(key)
            };
        }

        /// <summary>
        /// Passes three arguments to AssetLink.ImageFactoryMethod in this order: the
        /// variant-qualified bundle, the asset name, then the bare atlas name.
        /// </summary>
        public static AssetLink FromAtlas(string atlasName, string asset)
        {
            return AssetLink.ImageFactoryMethod(GetAtlasBundleNameWithVariant(atlasName), asset, atlasName);
        }
        
        #endregion

        /// <summary>
        /// These are mutable static fields, not constants, so any code can reassign them; callers
        /// hand them to the methods above as atlas names.
        /// </summary>
        public static string IconsHeroes = "atlas_icons_heroes";
        public static string IconsRealShop1 = "atlas_ui_real_shop01";
        public static string IconsRealShop2 = "atlas_ui_real_shop02";
        public static string IconsRealShop3 = "atlas_ui_real_shop03";
        public static string IconsElements = "atlas_icons_elements";
        public static string Cards = "atlas_cards";
        public static string UI = "atlas_ui";
        public static string LevelUp = "atlas_ui_level_up2";
        public static string SerialCrafting = "atlas_ui_crafting3";
        public static string ParalCrafting = "atlas_ui_gnomes";
        public static string UIAnimals = "atlas_ui_animals";
        public static string UIShop = "atlas_ui_shop";
        public static string UIBalancer = "atlas_ui_balancer";
        public static string QuestList = "atlas_ui_quest_list";
    }
    
    /// <summary>
    /// The obsolete attribute makes every reference to AssetKeys raise a warning that points to
    /// assetLinks.xml and AssetLinkKeys.
    /// </summary>
    [System.Obsolete("User assetLinks.xml and AssetLinkKeys")]
	public static class AssetKeys
	{
		/// <summary>
		/// MAIN_SCENE here is the asset name Main, while BundleKeys.MAIN_SCENE names the bundle
		/// mainscene; keep the two apart.
		/// </summary>
		public const string
	    StatusBar = "StatusBar",
    	LockLoader = "Preloader2",
    	FlyMessage = "FlyMessage",
    	MAIN_SCENE = "Main",
    	Preloader = "Preloader",
    	DEBUG_PANEL = "DebugWindow",
		DebugWindow2 = "DebugWindow2",
    	UIOptions = "WindowOptions",
    	UIProfile = "WindowProfile",
		WINDOW_PRIVACY = "WindowPrivacyPolicy",

		MAIN_MENU = "MenuMain2",

		WINDOW_STORAGE = "WindowStorage",
    	WINDOW_AMBAR = "WindowAmbar",
		WINDOW_PAYMENT = "WindowRealShop",
		WINDOW_PAYMENT_TRANSITION = "WindowDone",
		WINDOW_NER = "WindowNer",
		WINDOW_ERROR = "WindowError",
		WINDOW_DIALOG = "WindowDialog",
		WINDOW_ALARM = "WindowAlarm",
		WINDOW_EXIT = "WindowExit",
		WINDOW_SELL_ITEM = "WindowSeller",
        WindowAcademyAward = "WindowAcademyAward",

		WINDOW_BOX = "WindowBox",
		WINDOW_BOX_OPEN = "WindowOpenBox",
		
		WINDOW_QUEST_LIST = "WindowQuestList",
		WINDOW_QUEST = "WindowQuest",
		
		WINDOW_SHOP = "WindowShop",
		
		WINDOW_MAILBOX = "WindowNewsMessages",
		
        WINDOW_LEVEL = "WindowLevelUp",
        WindowMaxLevel = "WindowMaxLvl",
		
		WINDOW_ORDERS = "WindowOrders2",
		
		WINDOW_CROP = "WindowCrops2",
		
		WINDOW_PARAL_CRAFT = "WindowGnomes",
		
		WINDOW_ANIMAL = "WindowAnimals",
		
		WINDOW_STORAGE_COUNTER = "WindowStorageCounter",
		
		TRASH_POPUP = "PopupTrash",
		HARVEST_POPUP = "PopupHarvest",
		SKIP_POPUP = "PopupSkip",
		
		DropItem = "DropItem",
        DropXp = "DropXP",
        DropGold = "DropGold",
        DropOrderAwardXp = "DropOrderRewardXp",
        
        DropOrderAwardCoins = "DropOrderRewardCoins",
        
        DropPremium = "DropPremium",
        DropMinusItem = "DropMinusItem", 
        DropMinusPremium = "DropMinusPremium",
		
		BALANCER_WINDOW = "WindowBalancer2",
        BoxPopup = "BoxPopup",
		
		NO_PLACE_FOR_BOX ="WindowNoPlaceForBox",
		
        WINDOW_ACADEMY = "WindowJournalRecipe" ,
        WINDOW_ACADEMY_CARD = "WindowUpgradeRecipe" ,
        WINDOW_ACADEMY_MAX_LVL_CARD = "WindowCardMaxLvl",
        WINDOW_ACADEMY_LEVEL = "WindowJournalUpgrade" ,
        WINDOW_ACADEMY_HEART = "WindowUpgradeHeart" ,
        WindowAnons = "WindowBanner",
        HINT1 = "Hint1",
        HINT2 = "Hint2",
        HINT3 = "Hint3",
        HINT4 = "Hint4",
        HINT5 = "Hint5",

		FonBackground = "Background1",
		Background = "background",
        Foreground = "foreground",
        WindowMapEditor = "WindowMapEditor",
		WINDOW_MAP_STORAGE = "WindowMapStorage",
		
		StartMoveObjectArrow = "StartEditMap",

		CraftingFlag = "CraftingFlag",
		CraftingFlagBig = "CraftingFlagBig",

		IconFlag = "StandartFlag",
		
		AnimalFlag = "AnimalFlag",
		
		PickoutClick = "PickoutClick",
		PickoutClickRightBottom = "PickoutClickRightBottom",
		PickoutClickRightTop = "PickoutClickRightTop",
		PickoutDND = "PickoutDND",
		PickoutDNDCraftBun = "PickoutDNDCraftBun",
		PickoutDNDFeedCow = "PickoutDNDFeedCow",
		PickoutDNDHarvest = "PickoutDNDHarvest",
		PickoutDNDSeedApple = "PickoutDNDSeedApple",
		PickoutDNDSeedCorn = "PickoutDNDSeedCorn",
		PickoutDNDSeedWheat = "PickoutDNDSeedWheat",
		PickoutDNDTrashStone = "PickoutDNDTrashStone",
		PickoutDNDTrashSwamp = "PickoutDNDTrashSwamp",
		PickoutDNDTrashTree = "PickoutDNDTrashTree",
		
		CardRecipeWood = "CardRecipeWood",
		CardRecipeIron = "CardRecipeIron",
		CardRecipeGold = "CardRecipeGold",
		CardDecor = "CardDecor",
		
		ChestSimple = "ChestAnimSimple",
		
		BUBBLE_WINDOW = "BubbleWindow";

		
		/// <summary>
		/// Maps an avatar size word to a file name: small gives the 60 image and big the 128 image.
		/// Midi, any other word and null all give the 96 image, since a null string in a switch
		/// falls to default.
		/// </summary>
		public static string GetDefaultAva(string sizeType){
			switch(sizeType)
			{
				case "midi":
					return "default_ava_96.png";
				case "big":
					return "default_ava_128.png";
				case "small":
					return "default_ava_60.png";
				default:
					return "default_ava_96.png";
			}
		}
		#region Brirerix
        
        /// <summary>
        /// Created once when AssetKeys is initialised; each texture link uses the same text for its
        /// bundle name and its asset name.
        /// </summary>
        public static readonly AssetLink BubbleFon5 = AssetLink.TextureFactoryMethod("fon005", "fon005");
        public static readonly AssetLink BubbleImg5 = AssetLink.TextureFactoryMethod("img005", "img005");
        public static readonly AssetLink BubbleImg6 = AssetLink.TextureFactoryMethod("img006", "img006");
        
		/// <summary>
		/// GameObject links: the heart chest comes from its own bundle, while the drag icon comes
		/// from the general ui bundle.
		/// </summary>
		public static readonly AssetLink HeartsBox = AssetLink.GameObjectFactoryMethod("ui_chest_heart", "ChestAnimHeart");
       	public static readonly AssetLink DNDIcon = AssetLink.GameObjectFactoryMethod("ui", "ShmIcon");

        #endregion
	}
}
