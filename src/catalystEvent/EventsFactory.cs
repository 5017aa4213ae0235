/*
 * Builds catalyst event handlers from a type string and its options. The handler class is chosen
 * from a fixed table, and unknown types fall back to a bare _CE_Base. Each handler gets its
 * injected dependencies before parse, because the subclasses subscribe to injected signals inside
 * parse.
 */
using Brirerix.catalystEvent;
using System;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.catalystEvent
{
	public class EventsFactory
	{
        [Inject]
        public IInjector injector;

        private Dictionary<string, Type> _map = new Dictionary<string, Type>();

        public EventsFactory()
		{
            _map["level"] = typeof(_CE_LevelUp);
            _map["moduleIsAccess"] = typeof(_CE_ModuleAccessed);
            _map["processStorage"] = typeof(_CE_ProcessStorage);
            _map["objOnMap"] = typeof(_CE_ObjOnMap);
            _map["objFromMap"] = typeof(_CE_ObjFromMap);
            _map["objFromMap_byGroup"] = typeof(CeObjFromMapByGroup);
            _map["obj_flip"] = typeof(CeObjFlip);
            _map["obj_start_move"] = typeof(_CE_ObjStartMove);
            _map["obj_end_move"] = typeof(CeObjEndMove);
            _map["obj_store"] = typeof(CeObjStore);
            _map["getProfit"] = typeof(CeGetProfit);
            _map["orderMdlActivate"] = typeof(_CE_Order_MdlActivate);
            _map["orderMdlGetOrder"] = typeof(_CE_Order_GetOrder);
            _map["orderMdlDeclineOrder"] = typeof(_CE_Order_Decline);
            _map["orderMdlPerformOrder"] = typeof(_CE_Order_Perform);
            _map["orderMdlGetAward"] = typeof(_CE_Order_GetAward);
            _map["clients_event"] = typeof(_CE_ClientsEvent);
            _map["balancerMdlActivate"] = typeof(_CE_Balancer_MdlActivate);
        }



        public Dictionary<string, Type> map { get { return _map; } }

        public _CE_Base getHandler(string type, string[] opts = null)
        {
            // The bare _CE_Base fallback only records its type, so its own code never dispatches
            // its signal.
            _CE_Base result = _map.ContainsKey(type) ? ClassUtils.NewInstance(_map[type]) as _CE_Base : new _CE_Base();
            injector.InjectInto(result);
            // The same option array goes to every handler, and each one reads the positions it
            // needs.
            result.parse(type, opts);

            return result;
        }

        public _CE_Base getHandler2(string source)
        {
            // Example: "obj_flip/42" gives type "obj_flip" and options ["42"]; "level" gives an
            // empty options array.
            string[] sourceArr = source.Split(new char[1] { '/' });
            string type = sourceArr[0];
            string[] opts = new string[sourceArr.Length - 1];
            Array.Copy(sourceArr, 1, opts, 0, opts.Length);

            return getHandler(type, opts);
        }
    }
}
