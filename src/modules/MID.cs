/*
 * String ids that ModulesMng.ModulesInit stamps onto module instances and that GetModule later
 * matches against. Every value here is distinct, which GetModule relies on, since it returns the
 * first module whose Id equals the key.
 */
namespace Brirerix.modules
{
	/// <summary>
	/// Идентификаторы модулей
	/// </summary>
	public class MID
	{
		/// <summary>
		/// Lookups compare with the ordinal string ==, so the exact spelling and case of each value
		/// matter; USER_MESSAGES, for instance, is camelCase while the rest are snake_case.
		/// </summary>
		public const string ORDERS = "orders";
		public const string ACADEMY = "academy";
		public const string BALANCER = "balancer";
		public const string QUESTS = "quests";
		public const string PAYMENT = "payment";
		public const string POSTING = "posting";
		public const string MARKERS = "markers";
		public const string STRUCT_STORE = "struc_store";
		public const string MOD = "mod";
		public const string MINITRIGGER = "minitrigger";
		public const string SMART_NOTE = "smart_note";
		public const string PLAYERS_INFO = "players_info";
		public const string OPTIONS = "options";
		public const string PURGATORY = "purgatory";
		public const string PARTY = "party";
		public const string REP = "rep";
		public const string AWARD = "award";
		public const string DEN = "den";
		public const string RATINGS = "ratings";
		public const string TIMES = "times";
		public const string BOOSTER = "booster";
		public const string RECIPES = "recipes";
		public const string USER_MESSAGES = "userMessages";
		public const string LABELS = "labels";
		public const string USERS_AREA = "users_area";
		/// <summary>
		/// In ModulesMng, EVENTS tags GameEventsMng while GAME_EVENTS tags EventManager.
		/// </summary>
		public const string EVENTS = "events";
		public const string QUEST_BEH = "quest_beh";
		public const string META_BOT = "meta_bot";
		public const string SOCIAL_EVENTS = "social_events";
		public const string CLANS = "clans";
		public const string NOTICE = "notice";
		public const string CHAT = "chat";
		public const string GAME_EVENTS = "game_events";
		public const string INVITE = "invite";

		public MID()
		{
		}
	}
}
