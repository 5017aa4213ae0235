/*
 * Defines module identifiers as a closed set of instances, each pairing an int id with a string
 * key, plus a lookup from key to instance. Each static readonly instance is built through _new,
 * which also registers it in the static key map, so GetByKey can find any declared module once the
 * class is initialized. The int constants back several instances and let code compare raw ids. The
 * private constructor limits the set to the instances declared here.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.confs
{
    public class ModuleId
    {

        public const int ID_CRAFT = 1;

        public const int ID_PARAL_CRAFT = 54;

        public const int ID_SERIAL_CRAFT = 55;
        public const int ID_TRASH = 5;

        public const int ID_RESPAWN_OBJECT = 7;

        public const int ID_FARM = 12;

        public const int ID_ANIMAL = 13;

        public const int ID_FIELD = 16;

        public const int ID_PLANT = 17;

        public const int ID_MOD = 4;

        public const int ID_DROP = 3;

        public const int ID_RESOURCE_OBJECT = 6;

        public const int ID_BALANCER = 23;

		#region ObjectModuleType
		

		#region static

        public static ModuleId GetByKey(string key)
        {
            return _map.Get(key);
        }
		/// <summary>
		/// Creates an instance and registers it under its key. A repeated key would replace the
		/// earlier registration.
		/// </summary>
		private static ModuleId _new(int id, string key) {

			ModuleId res = new ModuleId( id, key);            
			_map[res.key] = res;
			return res;
		}
		/// <summary>
		/// Must stay above the instance fields. Static initializers run in textual order, so if
		/// this map were declared after them, _new would run while it was still null.
		/// </summary>
		private static  Dictionary<string,ModuleId> _map = new Dictionary<string, ModuleId>();		
		#endregion	

		public readonly int     id;
		public readonly string  key; 

		/// <summary>
		/// Private so that every instance comes from _new and is therefore reachable through
		/// GetByKey.
		/// </summary>
		private ModuleId(int id,string key) { 
			this.id = id;
			this.key = key;
		}

        public static readonly ModuleId CRAFT = _new(ID_CRAFT, "crafting");

        public static readonly ModuleId PARAL_CRAFT = _new(ID_PARAL_CRAFT, "paralCraft");

        public static readonly ModuleId SERIAL_CRAFT = _new(ID_SERIAL_CRAFT, "serial_craft");

        public static readonly ModuleId MOD = _new(ID_MOD, "modificator");

        public static readonly ModuleId TRASH = _new(ID_TRASH, "trash");

        public static readonly ModuleId RESPAWN_OBJECT = _new(ID_RESPAWN_OBJECT, "respObj");
        /// <summary>
        /// Several instances use literal ids with no named constant, so code comparing against them
        /// must use the instance's id field.
        /// </summary>
        public static readonly ModuleId UI = _new(8, "ui");

        public static readonly ModuleId FARM = _new(ID_FARM, "farm");

        public static readonly ModuleId ANIMAL = _new(ID_ANIMAL, "animal");

        public static readonly ModuleId CHAR = _new(14, "char");

        public static readonly ModuleId FIELD = _new(ID_FIELD, "simplePlant");

        public static readonly ModuleId PLANT = _new(ID_PLANT, "seedPlant");
        public static readonly ModuleId TREE = _new(18, "tree");
        public static readonly ModuleId BUILDER = _new(19, "builder");
        public static readonly ModuleId VIEWER = _new(21, "viewer");

        public static readonly ModuleId BALANCER = _new(ID_BALANCER, "balancer");
        public static readonly ModuleId DESK_ORDER = _new(27, "deskOrder");
        public static readonly ModuleId SHIP = _new(25, "ship");
        public static readonly ModuleId I_BLANCER = _new(26, "iBalancer");
        public static readonly ModuleId MARKET = _new(28, "market");
        public static readonly ModuleId STORAGE = _new(29, "storage");
        public static readonly ModuleId DECOR = _new(30, "decor");
        public static readonly ModuleId PARTY = _new(31, "party");
        public static readonly ModuleId ACADEMY = _new(32, "academy");
        public static readonly ModuleId BOX = _new(33, "box");
        public static readonly ModuleId BOOSTER = _new(34, "booster");
        public static readonly ModuleId REP = _new(35, "rep");
        public static readonly ModuleId ACADEMY_MAIN = _new(36, "academy_main");
        public static readonly ModuleId DEN_MODULE = _new(37, "den_module");
        public static readonly ModuleId QUEST_OBJ = _new(38, "quest");
        public static readonly ModuleId CLAN_OBJ = _new(39, "clans");
        public static readonly ModuleId MOVE_TARGET = _new(10, "moveTarget");
        public static readonly ModuleId FLIP_TARGET = _new(11, "flipTarget");
        public static readonly ModuleId STORAGE_TARGET = _new(24, "storageTarget");
		#endregion
    }

}
