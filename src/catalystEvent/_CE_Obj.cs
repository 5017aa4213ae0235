/*
 * Holds the catalyst handlers for map objects. CeObjEventBase reads an object id from the first
 * option, -1 when absent. It fires only while LocationModule reports IsUser and the object's id
 * matches, or the id is -1. The subclasses that subscribe differ only in their object signal:
 * OnStore, OnFlip, OnMove, OnStartMoveObjet or OnGetProfit. CeObjFromMapByGroup instead filters
 * removed objects by a group id.
 */
using Brirerix.comps;
using org.osflash.signals;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.objects;
using Brirerix.locations;
using Brirerix.modules;
using Brirerix.model.orders;
using Brirerix.modules.storage.model;
using Brirerix.model.items;
using Brirerix.model.provider;

namespace Brirerix.catalystEvent
{
    /// <summary>
    /// Fires on OnStore for a matching object.
    /// </summary>
    public class CeObjStore : CeObjEventBase
    {
        [Inject]
        public BrirerixObjectSignals objSignals;

        public CeObjStore()
        {
        }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            objSignals.OnStore.add(_onEvent);
        }

        public override void destroy()
        {
            objSignals.OnStore.remove(_onEvent);
            base.destroy();
        }
    }

    /// <summary>
    /// Fires on OnFlip for a matching object.
    /// </summary>
    public class CeObjFlip : CeObjEventBase
    {
        [Inject]
        public BrirerixObjectSignals objSignals;

        public CeObjFlip()
        {
        }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);
            objSignals.OnFlip.add(_onEvent);
        }

        public override void destroy()
        {
            objSignals.OnFlip.remove(_onEvent);
            base.destroy();
        }
    }

    public class _CE_ObjFromMap : CeObjEventBase
    {
        public _CE_ObjFromMap()
        {
        }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);
        }

        public override void destroy()
        {
            base.destroy();
        }
    }

    /// <summary>
    /// Derives from _CE_Base directly, so it has no object id option; its first option is a group
    /// id, -1 when absent.
    /// </summary>
    public class CeObjFromMapByGroup : _CE_Base
    {
        [Inject]
        public ILocationModule LocationModule;
        [Inject]
        public BrirerixObjectSignals objSignals;

        public CeObjFromMapByGroup()
        {
        }

        int _groupId { get { return getParamInt("groupId"); } }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);
            setParam("groupId", _getParam_int(array));
            objSignals.OnRemoved.add(_onEvent);
        }

        /// <summary>
        /// Fires only while LocationModule.IsUser, for a non-null removed object whose info passes
        /// HasGroupId for the configured group id.
        /// </summary>
        private void _onEvent(BrirerixObjectModel obj)
        {
            if (LocationModule.IsUser && obj != null)
            {
                if (obj.Info.HasGroupId(_groupId))
                {
                    _call();
                }
            }
        }

        public override void destroy()
        {
            objSignals.OnRemoved.remove(_onEvent);
            base.destroy();
        }
    }

    public class CeObjEndMove : CeObjEventBase
    {
        [Inject]
        public BrirerixObjectSignals objSignals;

        public CeObjEndMove()
        {
        }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);
            objSignals.OnMove.add(_onEvent);

        }

        public override void destroy()
        {
            objSignals.OnMove.remove(_onEvent);
            base.destroy();
        }
    }

    public class _CE_ObjStartMove : CeObjEventBase
    {
        [Inject]
        public BrirerixObjectSignals objSignals;

        public _CE_ObjStartMove()
        {
        }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);
            objSignals.OnStartMoveObjet.add(_onEvent);
        }

        public override void destroy()
        {
            objSignals.OnStartMoveObjet.remove(_onEvent);
            base.destroy();
        }
    }

    public class CeObjEventBase : _CE_Base
    {
        [Inject]
        public ILocationModule LocationModule;

        public CeObjEventBase()
        {
        }

        /// <summary>
        /// Example: "obj_flip/42" stores 42 and fires only for object 42, while "obj_flip" stores
        /// -1 and fires for any object.
        /// </summary>
        protected int _objId { get { return getParamInt("objId"); } }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);
            setParam("objId", _getParam_int(array));
        }

        /// <summary>
        /// Shared listener for every subscribing subclass. The IsUser check comes first, so nothing
        /// fires while it is false, whatever the object.
        /// </summary>
        protected void _onEvent(BrirerixObjectModel obj)
        {
            if (LocationModule.IsUser && obj != null)
            {
                if (_objId == -1 || obj.Info.Id == _objId)
                {
                    _call();
                }
            }
        }
    }

    /// <summary>
    /// Fires on OnGetProfit for a matching object.
    /// </summary>
    public class CeGetProfit : CeObjEventBase
    {
        [Inject]
        public BrirerixObjectSignals objSignals;

        public CeGetProfit()
        {
        }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            objSignals.OnGetProfit.add(_onEvent);
        }

        public override void destroy()
        {
            objSignals.OnGetProfit.remove(_onEvent);
            base.destroy();
        }
    }
}
