/*
 * Runs the reputation feature. Init subscribes to processed resource items and asks the server
 * bridge for the player's RepStateInfo, which is kept in _init_info and shared by reference with
 * every command this module starts. The activation trigger completes, then the server activates
 * the module, then it becomes ready and reconciles received decor. Player actions (award, upgrade,
 * decor receipt) are each run by a command taken from the injector, and these commands change the
 * shared state in place. Queries join the static config from IRepInfoManager with that state,
 * mostly through RepUtils.
 */
using Brirerix.net.bridge;
using Mivotix.Di;
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Glib.utils.commands;
using Brirerix.comps;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.resource;
using Brirerix.modules.rep.com;
using Brirerix.modules.modificator;
using Brirerix.modules.notice;
using org.osflash.signals;
using Brirerix.modules.rep.data;

namespace Brirerix.modules.rep {
    public class RepModule : GameAccessableModule {

        #region injections

        [Inject]
        public IInjector injector;

        [Inject]
        public ResourceProxy resource;

        [Inject]
        public BrirerixObjectProvider BrirerixObjectProvider;

        [Inject]
        public ResourceSignals resourceSignals;

        [Inject]
        public IRepInfoManager repInfoManager;

        [Inject]
        public NoticeManager notice;

        [Inject]
        public net.bridge.INetBridge_Rep srv;

        [Inject]
        public SignalMng signals;
        #endregion

        /// <summary>
        /// Dispatched by ComRepItem_Upgrade with the item id, only after the server confirms an
        /// upgrade.
        /// </summary>
        public Signal<int> ITEM_UPGRADED = new Signal<int>();
        /// <summary>
        /// Dispatched by ComRepItem_ReceiveDecor with the item id once the server answers GetDecor.
        /// </summary>
        public Signal<int> STRUCT_RECEIVED = new Signal<int>();
        /// <summary>
        /// Dispatched by ComRepCollectAward after next_level has been incremented.
        /// </summary>
        public Signal LEVEL_UP_AWARD_RECEIVED = new Signal();

        public ItemPoint reputation = ItemUtils.reputation(0);

        /// <summary>
        /// Stays null until _initComplete runs, so every member that reads it requires init to have
        /// finished.
        /// </summary>
        private RepStateInfo _init_info;

        /// <summary>
        /// Example: with next_level 3 this asks whether house level 4 is configured; it is false
        /// when level 3 is the last one.
        /// </summary>
        public virtual bool hasNextLevel
        {
            get
            {
                // Looks one level past next_level, the level the award command claims.
                return repInfoManager.house.get_level(_init_info.next_level + 1) != null;
            }
        }

        /// <summary>
        /// Returns null when the house has no level beyond next_level, which is the same case in
        /// which hasNextLevel is false.
        /// </summary>
        public virtual RepHouseLevel nextLevel
        {
            get
            {
                return repInfoManager.house.get_level(_init_info.next_level + 1);
            }
        }

        /// <summary>
        /// Returns the house level at next_level itself. Collecting its award increments
        /// next_level, so this then moves on to the following level.
        /// </summary>
        public virtual RepHouseLevel currentLevel
        {
            get
            {
                return repInfoManager.house.get_level(_init_info.next_level);
            }
        }

        public virtual RepStateInfo init_info {get { return _init_info; }}

        /// <summary>
        /// Does nothing without access. Otherwise a ready award takes priority over opening the
        /// main window.
        /// </summary>
        public virtual void click()
        {
            if(isAccess) 
            {
                if(in_award())
                {
                    receive_award();
                }
                else
                {
                    show_main_window();
                }
            }
        }

        #region init

        public override void Init()
        {
            base.Init();
            // Subscribed before the server request, so STRUCT items processed later lead to
            // receive_struct.
            resourceSignals.PROCESS_ITEM.add(on_proccess_item);
            // addOnce means _initComplete handles only the first state the bridge delivers.
            srv.Init().addOnce(_initComplete);
        }

        /// <summary>
        /// The STRUCT item id is used as a rep item id. receive_struct ignores ids that have no
        /// config entry.
        /// </summary>
        private void on_proccess_item(ItemPoint item_point)
        {
            if (item_point.type == ItemType.STRUCT)
            {
                receive_struct(item_point.id);
            }
        }

        #endregion

        #region available
        /// <summary>
        /// The null check on currentLevel comes before its rep is read, so the method returns false
        /// once next_level passes the last configured house level.
        /// </summary>
        public virtual bool in_award()
        {
            // A reward counts as ready only when the player holds the reputation of level
            // next_level, the one the award command claims.
            return this.IsActivated && currentLevel != null && resource.RealStore.check(ItemUtils.reputation(this.currentLevel.rep));
        }

        /// <summary>
        /// Returns -1 for an unknown item, a missing upgrade chain, or an item that has no stored
        /// state yet.
        /// </summary>
        public virtual int rep_item_level(int id)
        {
            return RepUtils.rep_item_level(repInfoManager, init_info, id);
        }
        #endregion

        #region private

        /// <summary>
        /// The order matters. The state is stored before calc_reputation hands it to its command,
        /// and InitComplete comes last, so listeners see a filled module.
        /// </summary>
        private void _initComplete(RepStateInfo initInfo)
        {
            _init_info = initInfo;

            Info = initInfo;
            Trigger = repInfoManager.activate_trigger;
            calc_reputation();
            InitComplete();
        }

        private void actualize_decor_received()
        {
            var com = injector.GetInstance<ComRep_ActualizeDecor>();
            com.init_info = _init_info;
            com.execute();
        }
        #endregion

        #region trigger

        protected override void triggerComplete()
        {
            base.triggerComplete();
            // The server activation is requested only after the base trigger handling has run.
            srv.Activate().addOnce(_triggerComplete);
        }

        /// <summary>
        /// On failure neither accessComplete nor ready is called, so _ready and the decor
        /// reconciliation do not run.
        /// </summary>
        private void _triggerComplete(bool success) 
        {
            if (success)
            {
                accessComplete(success);
                ready();
            }
        }
        protected override void _ready()
        {
            base._ready();
            actualize_decor_received();
        }
        #endregion

        private void calc_reputation()
        {
            var com = injector.GetInstance(typeof(ComCalcReputation)) as ComCalcReputation;
            com.init_info = _init_info;
            com.execute();
        }

        #region upgrade
        /// <summary>
        /// Unknown ids are ignored. A state entry is created and stored for the item before the
        /// command runs, even if the command then declines to execute.
        /// </summary>
        public virtual void upgrade(int item_id) {
            var info = repInfoManager.get_item(item_id);
            if(info != null)
            {
                var com = injector.GetInstance<ComRepItem_Upgrade>();
                com.item_state = RepUtils.get_or_create_upgrade_state(_init_info, info.itemId);
                com.item_info = info;
                com.execute();
            }
        }

        public virtual void receive_struct(int item_id)
        {
            var info = repInfoManager.get_item(item_id);
            if(info != null )
            {
                var com = injector.GetInstance<ComRepItem_ReceiveDecor>();
                com.item_state = RepUtils.get_or_create_upgrade_state(_init_info, info.itemId);
                com.item_info = info;
                com.execute();
            }
        }

        /// <summary>
        /// The command gets the shared state itself, so its next_level increment is seen here
        /// through currentLevel and in_award.
        /// </summary>
        public virtual void receive_award()
        {
            var com = injector.GetInstance<ComRepCollectAward>();
            com.house = repInfoManager.house;
            com.state_info = _init_info;
            com.execute();
        }

        public virtual void show_main_window()
        {
        }

        public virtual void show_upgrade_window(ItemPoint item)
        {
        }

        public virtual bool card_is_available(ItemPoint item)
        {
            return repItem_is_available(repInfoManager.get_item(item.id));
        }

        /// <summary>
        /// True only when a state entry exists and its decor is marked received. Null or
        /// never-touched items give false.
        /// </summary>
        public virtual bool repItem_is_available(RepItem rep_item)
        {
            if (rep_item == null)
            {
                return false;
            }
            var ui = _init_info.getUpgrade(rep_item.itemId);
            return ui != null && ui.decorIsReceived;
        }

        public virtual string get_front_ui(ItemPoint item)
        {
            return "ui_cards.front5";
        }

        /// <summary>
        /// Returns the card count of the next upgrade level, or -1 when the item is unknown or
        /// fully upgraded.
        /// </summary>
        public virtual int get_need_cards(int element_id)
        {
            return RepUtils.get_need_cards(element_id, repInfoManager, _init_info);
        }

        public virtual int current_cards(int element_id)
        {
            // A struct card with count 0 serves only as the lookup key for the stored count.
            return resource.RealStore.GetCount(ItemUtils.struct_card(element_id, 0));
        }

        public virtual bool can_upgrade(int element_id, bool check_only_cards)
        {
            return RepUtils.can_upgrade(repInfoManager, _init_info, this.resource, element_id, check_only_cards);
        }

        /// <summary>
        /// Stops at the first item that can be upgraded.
        /// </summary>
        public virtual bool can_upgrade_anything(bool check_only_cards)
        {
            foreach(var item in repInfoManager.items.Values)
            {
                if(RepUtils.can_upgrade(repInfoManager, _init_info, this.resource, item.itemId, check_only_cards))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// item.id must be a configured rep item whose upgrade chain exists. Example: a stored
        /// levelIndex of 2 returns level 3.
        /// </summary>
        public virtual RepUpgradeLevel get_next_upgrade(ItemPoint item)
        {
            var itm = repInfoManager.get_item(item.id);
            var upg = repInfoManager.get_upgrade(itm.upgrade);
            var stt = _init_info.getUpgrade(itm.itemId);
            if(stt != null)
            {
                return upg.get_level(stt.levelIndex + 1);
            }
            else
            {
                // Without stored state this starts at level index 0, as RepUtils does.
                return upg.get_level(0);
            }
        }

        /// <summary>
        /// Returns null when the chain has no level at the given index, because get_price returns
        /// null for a null level.
        /// </summary>
        public virtual List<ItemPoint> upgrade_cost(int item_id, int level, bool include_cards)
        {
            var itm = repInfoManager.get_item(item_id);
            var upg = repInfoManager.get_upgrade(itm.upgrade);

            return RepUtils.get_price(itm, upg.get_level(level), include_cards);
        }

        public virtual bool card_is_new(ItemPoint item)
        {
            return notice.getNoticeBy(NoticeType.REP, item.id) != null;
        }

        /// <summary>
        /// Requires a stored state for the item. Example: with levelIndex 1, where level 1 has rep
        /// 50 and level 2 has rep 80, the result is [50, 80]; at the last level it is [rep, 0].
        /// </summary>
        public virtual int[] get_item_rep(RepItem item)
        {
            var upgrade = repInfoManager.get_upgrade(item.upgrade);
            var state = _init_info.getUpgrade(item.itemId);
            var current = upgrade.get_level(state.levelIndex);
            var nextt = upgrade.get_level(state.levelIndex + 1);

            var res = new int[2];
            res[0] = current?.rep ?? 0;
            res[1] = nextt?.rep ?? 0;
                    
            return res;
        }

        public virtual bool decor_is_new_from_group(int id)
        {
            // id must be a key of groups, because the Dictionary indexer throws
            // KeyNotFoundException otherwise. The same applies to the two group methods below.
            var group = repInfoManager.groups[id];
            if(group!=null)
            {
                for(var i = 0; i < group.items.Count; i++)
                {
                    if(card_is_new(new ItemPoint(ItemType.CARD, group.items[i], 0)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public virtual bool has_decor_from_group(int id) {
            var group = repInfoManager.groups[id];
            if(group!=null)
            {
                for(var i = 0; i < group.items.Count; i++)
                {
                    // Here ownership is counted through the object provider by item id, not
                    // through card counts.
                    if(BrirerixObjectProvider.GetCount(group.items[i]) > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public virtual bool has_upgradable_decor_from_group(int id, bool check_only_cards)
        {
            var group = repInfoManager.groups[id];
            if(group!=null)
            {
                for(var i = 0; i < group.items.Count; i++)
                {
                    if(can_upgrade(group.items[i], check_only_cards))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only cards are counted toward the check, so an item whose price cannot be paid still
        /// counts.
        /// </summary>
        public virtual int get_can_upgrade_count()
        {
            var thing = 0;
            foreach(var item in repInfoManager.items.Values) {
                if(can_upgrade(item.itemId, true))
                {
                    thing++;
                }
            }
            return thing;
        }

        /// <summary>
        /// Unlike rep_item_level there is no -1 fallback, so the item must already have a stored
        /// state.
        /// </summary>
        public virtual int get_item_level(int id) 
        {
            var state = _init_info.getUpgrade(id);
            return state.levelIndex;
        }

        #endregion

    }
}
