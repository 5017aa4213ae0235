/*
 * Describes one module attached to a game object: its module id, the condition that enables it,
 * and view settings. Size, layer, view and object id are not stored here but are read through
 * ObjectInfo, which must be assigned before any of them is read. MainModuleInfo differs only in
 * reporting itself as the main module.
 */
using Brirerix.conditions;
using Brirerix.model.proxy.recipes;

namespace Brirerix.confs
{
    public class ObjectModuleInfo
    {
        public ModuleId ModuleId { get; set; }
        public ConditionsGroup MainCondition { get; set; }
        public bool CreateViewOnLocationBuild { get; set; } = true;

        public virtual bool SwipeStoreModeSupported
        {
            get
            {
                return false;
            }
        }

        public virtual bool StoreEnable
        {
            get
            {
                return true;
            }
        }

        public int ObjectId
        {
            get
            {
                return ObjectInfo.Id;
            }
        }

        public int MapLayer
        {
            get
            {
                return ObjectInfo.MapLayer;
            }
        }

        //width
        public int SizeX
        {
            get
            {
                return ObjectInfo.SizeX;
            }
        }

        //height
        public int SizeY
        {
            get
            {
                return ObjectInfo.SizeY;
            }
        }

        public string ViewId
        {
            get
            {
                return ObjectInfo.ViewId;
            }
        }

        public ObjectInfo ObjectInfo { get; set; }

        public bool CheckCondition()
        {
            // A module with no condition is always enabled.
            return MainCondition == null || MainCondition.isTrue;
        }

        /// <summary>
        /// MainModuleInfo overrides this to mark the object's main module. The base class reports
        /// false.
        /// </summary>
        public virtual bool IsMainModule()
        {
            return false;
        }
    }    

    public class MainModuleInfo : ObjectModuleInfo
    {       
        public override bool IsMainModule()
        {
            return true;
        }
    }

}
