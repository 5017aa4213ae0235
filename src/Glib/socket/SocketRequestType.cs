/*
 * Integer ids in three bands: 200-243 for object, crafting, animal, resource-object and planting
 * requests, 2203-2207 for DEN_ requests, and 3700-3708 for EVENTS_ requests. Being const, each
 * value is compiled into the code that uses it, so changing one means rebuilding every user.
 */
namespace Glib.socket
{
	/// <summary>
	/// Request type ids of the DATA requests (the number in each SR_ class name).
	/// </summary>
	public static class SocketRequestType
	{
		/// <summary>
		/// Handling of placed objects starts at 200; MODIFY_GAME_OBJ (213) and INTERACT_WITH_TRASH
		/// (214) are numbered after the crafting block.
		/// </summary>
		public const int MOVE_GAME_OBJ = 200;
		public const int FLIP_GAME_OBJ = 201;
		public const int SELL_GAME_OBJ = 202;
		/// <summary>
		/// Crafting uses 203-207; the PARAL_ set at 208-212 mirrors it, with
		/// ACTUAL_PARAL_CRAFT_TIME where END would be.
		/// </summary>
		public const int START_CRAFT = 203;
		public const int SKIP_CRAFT = 204;
		public const int END_CRAFT = 205;
		public const int GET_CRAFT_AWARD = 206;
		public const int BUY_CRAFT_SLOT = 207;
		public const int START_PARAL_CRAFT = 208;
		public const int SKIP_PARAL_CRAFT = 209;
		public const int ACTUAL_PARAL_CRAFT_TIME = 210;
		public const int GET_PARAL_CRAFT_AWARD = 211;
		public const int BUY_PARAL_CRAFT_SLOT = 212;
		public const int MODIFY_GAME_OBJ = 213;
		public const int INTERACT_WITH_TRASH = 214;
		public const int BUY_OBJ_IN_FARM = 217;
		/// <summary>
		/// Animals (218-221) and resource objects (222-224) each pair an ACTUAL_ time query with
		/// skip and collect or use actions.
		/// </summary>
		public const int FEED_ANIMAL = 218;
		public const int SKIP_ANIMAL = 219;
		public const int GET_ANIMAL_DROP = 220;
		public const int ACTUAL_ANIMAL_TIME = 221;
		public const int ACTUAL_RESP_OBJ_TIME = 222;
		public const int USE_RESP_OBJ = 223;
		public const int SKIP_RESP_OBJ_TIME = 224;
		/// <summary>
		/// Planting at 229-232 has the same seed, skip, drop and time shape.
		/// </summary>
		public const int SEED_PLANT = 229;
		public const int SKIP_SEED_PLANT = 230;
		public const int GET_SEED_PLANT_DROP = 231;
		public const int ACTUAL_SEED_PLANT_TIME = 232;
		/// <summary>
		/// The ids from 239 to 243 mix kinds: RESP_OBJ_START (243) is a resource-object request
		/// numbered apart from 222-224.
		/// </summary>
		public const int MODE_CATALYST = 239;
		public const int CHANGE_VIEW_INDEX = 240;
		public const int CRAFT_UPDATE = 241;
		public const int OBJ_TO_STORAGE = 242;
		public const int RESP_OBJ_START = 243;
		/// <summary>
		/// DEN_ requests sit in the 2200 band, starting at 2203.
		/// </summary>
		public const int DEN_GET_GOODS = 2203;
		public const int DEN_BUY_GOOD = 2204;
		public const int DEN_ACTUAL_RESP = 2205;
		public const int DEN_ACTUAL_HIRE = 2206;
		public const int DEN_COLLECT_AWARD = 2207;
		/// <summary>
		/// EVENTS_ requests occupy 3700-3708, with the INVITE_ ones at 3705-3708.
		/// </summary>
		public const int EVENTS_INIT = 3700;
		public const int EVENTS_ACTIVATE = 3701;
		public const int EVENTS_START = 3702;
		public const int EVENTS_END = 3703;
		public const int EVENTS_REMOVE = 3704;
		public const int EVENTS_INVITE_SEND = 3705;
		public const int EVENTS_INVITE_LEVEL_UP = 3706;
		public const int EVENTS_INVITE_CONVERT_AWARDS = 3707;
		public const int EVENTS_INVITE_RECEIVE_INVITE = 3708;
	}
}
