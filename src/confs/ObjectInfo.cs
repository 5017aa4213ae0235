/*
 * Map object configuration built on ItemInfo: it holds the object's modules, footprint size, map
 * layer, sounds, view states per state id, and flags for flipping, moving and storing. The main
 * module, when set, supplies the ModuleId and can veto storing. Callers read sizes and view ids
 * through helpers that account for a flip or an unknown state. The modifier key list is built on
 * first read from Id and Groups.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.gameObjs.modules;
using Brirerix.items;
using Brirerix.model.items;

namespace Brirerix.confs
{
    public class ObjectInfo : ItemInfo
    {
        public List<ObjectModuleInfo> Modules { get; } = new List<ObjectModuleInfo>();

        public int MapLayer { get; set; } = 1;

        public List<ItemPoint> Drop;

        public const string SOUND_FEED_KEY = "feed";
        public const string SOUND_HARVEST_KEY = "harvest";
        public const string SOUND_CLICK_KEY = "click";

        public Dictionary<string, string> Sounds;

        /// <summary>
        /// Yields null when no sounds dictionary is set.
        /// </summary>
        public string GetSound(string actionKey) => Sounds?.Get(actionKey);

        public ObjectModuleInfo MainModuleInfo { get; set; }

        public ModuleId ModuleId => MainModuleInfo != null ? MainModuleInfo.ModuleId : null;

        public IntPoint Size { get; set; }

        public int SizeX => Size.X;

        public int SizeY => Size.Y;

        /// <summary>
        /// A flip swaps the axes, so a Size of (2,3) flipped gives width 3 and height 2.
        /// </summary>
        public IntPoint GetSize(bool flip) => flip ? Size.SwapXY : Size;

        public int GetWidth(bool flip) => flip ? Size.Y : Size.X;

        public int GetHeight(bool flip) => flip ? Size.X : Size.Y;

        public bool MainConditionIsTrue
        {
            get
            {
                // With no condition group set, the main condition counts as met.
                return MainCondition == null || MainCondition.isTrue;
            }
        }

        public Brirerix.conditions.ConditionsGroup MainCondition { get; set; }

        public ModificatorInfo ModificatorInfo;

        public T GetModuleInfo<T>() where T : ObjectModuleInfo
        {
            // Returns the first module in list order that is a T (a subclass also matches), or
            // null when none is.
            for (int i = 0, n= Modules.Count; i < n; i++)
            {
                ObjectModuleInfo obj = Modules[i];
                if (obj is T)
                    return (T) obj;
            }
            return null;
        }

        public int BufferZoneSize { get; set; }

        public string ViewId => GetViewId();

        readonly Dictionary<int, string> _viewStates = new Dictionary<int, string>();

        public Dictionary<int, string> ViewStates => _viewStates;

        public string DefaultAnimation { get; set; } = "static";

        public bool FlipEnable { get; set; }

        private List<string> _modKeys;

        public bool MoveEnable { get; set; }

        private bool _storeEnable;

        public bool StoreEnable
        {
            // With a main module, storing needs both its StoreEnable and this object's flag;
            // without one, only the object's own flag counts.
            get { return MainModuleInfo != null ? MainModuleInfo.StoreEnable && _storeEnable : _storeEnable; }
            set { _storeEnable = value; }
        }

        public void AddViewState(int id, string viewId)
        {
            // Assigning an id that is already present replaces its view id.
            _viewStates[id] = viewId;
        }

        public override string GetTextBundleKey()
        {
            return "Str";
        }

        public string GetViewId(int state = 0, bool checked_ = true)
        {
            // When checked_ is true, an unregistered nonzero state falls back to the state 0 view;
            // with checked_ false the state is looked up as given.
            if (checked_ && state != 0 && !_viewStates.ContainsKey(state))
                state = 0;

            return _viewStates.Get(state);
        }
        
        public List<string> ModKeys
        {
            get
            {
                // Built once and cached, so later changes to Id or Groups are not picked up; for
                // example, Id 5 with Groups ["a"] gives ["5", "tag_a"].
                if (_modKeys == null)
                {
                    _modKeys = new List<string>();
                    _modKeys.Add(Id.ToString());
                    if (Groups != null)
                    {
                        for (var i = 0; i < Groups.Count; i++)
                        {
                            _modKeys.Add("tag_" + Groups[i]);
                        }
                    }
                }
                return _modKeys;
            }
        }

        public string ModPrefix => "obj";
    }
}
