/*
 * Builds an ObjectInfo for every child of <items> and registers each one in BrirerixObjectProxy.
 * It reads the common item fields, view states, sounds, layer, size and drops. Then each <module>
 * child is dispatched by its ModuleId to the matching _ModuleInfoParser_* from a per-id parser
 * table. Those parsers share parserContext, which holds proxies and factories. Modules that are
 * PropertyModuleInfo write a property onto the object, and all others are attached to it.
 * Modificator targets are also recorded in ModTargetsInfoProxy.
 */
using System;
using System.Collections.Generic;
using Glib.initApp;
using Glib.xml;
using Brirerix.gameObjs;
using Brirerix.gameObjs.decor;
using Brirerix.gameObjs.modules;
using Brirerix.items;
using Brirerix.model.proxy;

using UnityEngine;

using Brirerix.model.proxy;

using Mivotix.Di;

namespace Brirerix.confs.parsers {
	public class InfoParserGameObjects : InfoParserItems, IXMLParser {
		[Inject]
		public InfoParserGameObjectsContext parserContext;

		[Inject]
		public BrirerixObjectProxy BrirerixObjectProxy;

		[Inject]
		public ModTargetsInfoProxy ModTargetsInfoProxy;

		private XML _source;
		/// <summary>
		/// Maps ModuleId.id to the parser for that module type. It is filled by _init.
		/// </summary>
		private Dictionary<int, _ModuleInfoParser_Base> _map = new Dictionary<int, _ModuleInfoParser_Base>();

		public InfoParserGameObjects() {
		}

		/// <summary>
		/// Runs at the start of every parse. Because _addParser assigns through the indexer,
		/// calling it again just replaces the entries instead of throwing on duplicate keys.
		/// </summary>
		private void _init() {
			_addParser(ModuleId.CRAFT, new _ModuleInfoParser_Craft());
			_addParser(ModuleId.SERIAL_CRAFT, new _ModuleInfoParser_SerialCraft());
			_addParser(ModuleId.PARAL_CRAFT, new _ModuleInfoParser_ParalCraft());
			_addParser(ModuleId.BUILDER, new _ModuleInfoParser_Builder());
			_addParser(ModuleId.ANIMAL, new _ModuleInfoParser_Animal());
			_addParser(ModuleId.FARM, new _ModuleInfoParser_Farm());
			_addParser(ModuleId.FIELD, new _ModuleInfoParser_Field());
			_addParser(ModuleId.FLIP_TARGET, new _ModuleInfoParser_Flip());
			_addParser(ModuleId.STORAGE_TARGET, new _ModuleInfoParser_StorageTarget());
			_addParser(ModuleId.MOVE_TARGET, new _ModuleInfoParser_Move());
			_addParser(ModuleId.BALANCER, new _ModuleInfoParser_Balancer());
			_addParser(ModuleId.DESK_ORDER, new _ModuleInfoParser_OdrerDesk());
			_addParser(ModuleId.MOD, new _ModuleInfoParser_Modificator());
			_addParser(ModuleId.PLANT, new _ModuleInfoParser_Plant());
			_addParser(ModuleId.RESPAWN_OBJECT, new _ModuleInfoParser_Resp());
			_addParser(ModuleId.TRASH, new _ModuleInfoParser_Trash());
			_addParser(ModuleId.TREE, new _ModuleInfoParser_Tree());
			_addParser(ModuleId.UI, new _ModuleInfoParser_UIObject());
			_addParser(ModuleId.I_BLANCER, new _ModuleInfoParser_IBalancer());
			_addParser(ModuleId.SHIP, new _ModuleInfoParser_Ship());
			_addParser(ModuleId.MARKET, new _ModuleInfoParser_Market());
			_addParser(ModuleId.STORAGE, new _ModuleInfoParser_Storage());
			_addParser(ModuleId.VIEWER, new _ModuleInfoParser_Viewer());
			_addParser(ModuleId.CHAR, new _ModuleInfoParser_Char());
			_addParser(ModuleId.DECOR, new _ModuleInfoParser_Decor());
			_addParser(ModuleId.PARTY, new _ModuleInfoParser_Party());
			_addParser(ModuleId.ACADEMY, new _ModuleInfoParser_Academy());
			_addParser(ModuleId.ACADEMY_MAIN, new _ModuleInfoParser_AcademyMain());
			_addParser(ModuleId.BOX, new _ModuleInfoParser_Box());
			_addParser(ModuleId.BOOSTER, new _ModuleInfoParser_Booster());
			_addParser(ModuleId.REP, new _ModuleInfoParser_Rep());
			_addParser(ModuleId.QUEST_OBJ, new _ModuleInfoParser_Quest());
			_addParser(ModuleId.CLAN_OBJ, new _ModuleInfoParser_Clans());
			_addParser(ModuleId.DEN_MODULE, new _ModuleInfoParser_Den());
			
		}

		private void _addParser(ModuleId moduleId, _ModuleInfoParser_Base parser) {
            // Every module parser gets the same context before it is stored, and all of them
            // depend on it for their proxy and factory lookups.
            parser.context = parserContext;
			_map[moduleId.id] = parser;
		}

		public virtual void parse(XML xml, string id) {
			_init();

			foreach(XML xmlItem in xml.GetChildren("items").GetChildren("*")) {

				ObjectInfo itemInfo = new ObjectInfo();
				// The base-class item fields are read first. The attributes below then add to
				// those values or override them.
				_parseItemInfo(xmlItem, itemInfo);

				// дефолтная анимация

				itemInfo.DefaultAnimation = xmlItem.GetAttribute("defaultAnimation", itemInfo.DefaultAnimation);

				itemInfo.Type = 1;

				itemInfo.MainCondition = conditions.fromXML(xmlItem);

				// вид объекта по разным состояниям
				itemInfo.AddViewState(0, xmlItem.GetAttribute("view", null));
				// The mapLayer name is converted by getLayerByName. An unknown or missing name
				// gives 1.
				itemInfo.MapLayer = getLayerByName(xmlItem.GetAttribute("mapLayer", null));
				itemInfo.Size = InfoParserUtils.parsePoint(xmlItem.GetAttribute("size", null));
				itemInfo.BufferZoneSize = xmlItem.GetAttributeInt("bufferZone", 0);
				
				
				if (xmlItem.HasChild("sound")) {
					// Sounds stays unset unless at least one <sound> child exists. A repeated
					// action replaces the earlier key.
					itemInfo.Sounds = new Dictionary<string, string>();
					foreach(var i in xmlItem.GetChildren("sound")) {
						itemInfo.Sounds[i.GetAttribute("action")] = i.GetAttribute("key");
					}
				}
				
				foreach (XML xmlView in xmlItem.GetChildren("view")) {
					int stateId	= xmlView.GetAttributeInt("stateId", 0);
					// The base view always occupies state 0, so <view> children with stateId 0 or
					// with no stateId are ignored.
					if (stateId > 0) {
						itemInfo.AddViewState(stateId, xmlView.GetAttribute("link", null));
					}
				}
				
				// модули
				foreach (XML xmlModule in xmlItem.GetChildren("modules").GetChildren("module")) {
					string moduleKey	= xmlModule.GetAttribute("key", null);
					ModuleId moduleId	= ModuleId.GetByKey(moduleKey);
					
					// A dropAward module is handled by its key alone. Its drops are appended to
					// any drops already collected, so several dropAward modules add up.
					if (moduleKey == "dropAward") {
						var tmp = ItemUtils.fromStringToItems(xmlModule.GetAttribute("drops", null));
						if (itemInfo.Drop == null) {
							itemInfo.Drop = tmp;
						} else {
							itemInfo.Drop.AddRange(tmp);
						}
					}

					// A module key that GetByKey does not resolve adds nothing beyond the drop
					// handling above.
					if (moduleId != null) {					
						ObjectModuleInfo moduleInfo	= _createObjectModule(xmlModule, moduleId, itemInfo);
						// Property modules only set a value on the object. They are not added to
						// Modules and cannot become the main module.
						if (moduleInfo is PropertyModuleInfo) {
							(moduleInfo as PropertyModuleInfo).setPropertyTo(itemInfo);
						} else {
							moduleInfo.ObjectInfo	= itemInfo;
							itemInfo.Modules.Add(moduleInfo);
							if (moduleInfo.IsMainModule()) {
								// When several modules report IsMainModule, the last one in
								// document order wins.
								itemInfo.MainModuleInfo		= moduleInfo;
							}
							
							ModificatorInfo mi = moduleInfo as ModificatorInfo;
							
							if (mi != null) {
								// Each modificator target id is mapped to the id of the object
								// that carries the modificator.
								foreach (var i in mi.entries) {
									ModTargetsInfoProxy.modTargets[i.id] = mi.ObjectInfo.Id;
								}
							}
						}
					}
				}

				BrirerixObjectProxy.AddObjectInfo(itemInfo);
			}
		}

		private ObjectModuleInfo _createObjectModule(XML xml , ModuleId moduleId, ObjectInfo info) {
			// Every ModuleId returned by GetByKey must be registered in _init. For an id with no
			// parser, the dictionary indexer throws KeyNotFoundException and the whole parse
			// stops.
			_ModuleInfoParser_Base parser = _map[moduleId.id];
			return parser == null ? null : parser.parse(xml, moduleId, info);
		}

		/// <summary>
		/// Returns 8 for "bg", 4 for "roads" and 2 for "walkers". Any other name, including null,
		/// gives 1.
		/// </summary>
		private static int getLayerByName(string name) {
			switch (name) {
				case "bg":
					return 8;
				case "roads":
					return 4;
				case "walkers":
					return 2;
				default:
					return 1;
			}
		}
	}
}
