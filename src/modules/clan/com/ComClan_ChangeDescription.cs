using Brirerix.modules.clan.data;
using Brirerix.modules.clan.emblems;
using Brirerix.modules.modificator.mainMod;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
    /// <summary>
    /// Command that sets the clan's name, emblem and admission conditions to the given inputs,
    /// sending only the parts that differ. It first runs ComClan_GetPlayerStatus and continues only
    /// when that completes with status 10. It then loads the clan's description and conditions in
    /// one ComClan_GetDataPack. Comparing the loaded data with the inputs sets two pending flags,
    /// and one server call is sent for each flagged part. Each positive answer clears its flag, and
    /// _update completes the command once both flags are clear. A main-mod task is held from
    /// _execute until reset.
    /// </summary>
    public class ComClan_ChangeDescription : ComClanIsClanned
    {

        [Inject] public IInjector injector;
        [Inject] public IMainModMng mainMod;
        [Inject] public INetBridge_Clans srv;

        //---------------------------
        // INPUT
        //---------------------------

        public string clanName;
        public EmblemItem clanEmblem;
        public int clanType;
        public int level;
        public int reputation;
        public int academyLevel;

        //---------------------------
        // OUTPUT
        //---------------------------

        public bool isAccess;

        private ComClan_GetPlayerStatus _comGetStatus;
        private ComClan_GetDataPack _comGetData;

        /// <summary>
        /// These are the pending-change flags; the command completes only when both are false.
        /// </summary>
        private bool _needDescriptionUpdate;
        private bool _needConditionsUpdate;

        //---------------------------

        public ComClan_ChangeDescription() : base()
        {
        }

        protected override void _execute()
        {
            mainMod.addTask(true, "ComClan_ChangeDescription");
            _comGetStatus = injector.GetInstance(typeof(ComClan_GetPlayerStatus)) as ComClan_GetPlayerStatus;
            _comGetStatus.Out.addOnce(_onStatusLoaded);
            _comGetStatus.execute();
        }

        private void _onStatusLoaded(string key)
        {
            // Any key other than OUT_COMPLETE, or any status other than 10, ends the command with
            // an error.
            if (key == OUT_COMPLETE && _comGetStatus.status == 10)
            {
                _comGetData = injector.GetInstance(typeof(ComClan_GetDataPack)) as ComClan_GetDataPack;
                _comGetData.clanId = clans.stateInfo.clanId;
                _comGetData.dataClasses.Add(typeof(ClanData_Description));
                _comGetData.dataClasses.Add(typeof(ClanData_Conditions));
                _comGetData.Out.addOnce(_onDataGetted);
                _comGetData.execute();
            } else
            {
                _execute_complete(OUT_ERROR);
            }
        }

        private void _onDataGetted(string key)
        {
            if (key == OUT_COMPLETE)
            {

                var description = _comGetData.result.description;
                var conditions = _comGetData.result.conditions;

                _needDescriptionUpdate = false;
                _needConditionsUpdate = false;

                // A null emblem on the server counts as a change, so the same name with a null
                // stored emblem still sends a description update.
                if (description.name != clanName || description.emblem == null || !description.emblem.isEqual(clanEmblem))
                {
                    _needDescriptionUpdate = true;
                }

                // The chain stops at the first differing field. That is enough, because all four
                // fields are sent together in one new ClanData_Conditions.
                if (conditions.type != clanType) {
                    _needConditionsUpdate = true;
                }else if (conditions.level != level)
                {
                    _needConditionsUpdate = true;
                }else if (conditions.reputation != reputation)
                {
                    _needConditionsUpdate = true;
                }else if (conditions.academyLevel != academyLevel)
                {
                    _needConditionsUpdate = true;
                }

                // isAccess is set to true before any call is sent, so _onRejected can tell that no
                // rejection has been handled yet.
                isAccess = true;

                if (!_needDescriptionUpdate && !_needConditionsUpdate)
                {
                    // When nothing differs, the command completes at once without any server call.
                    _update();
                } else
                {
                    // Both requests may be in flight at once. Completion waits until both have
                    // answered positively.
                    if (_needConditionsUpdate)
                    {
                        var cond = new ClanData_Conditions();
                        cond.clanId = clans.stateInfo.clanId;
                        cond.level = level;
                        cond.academyLevel = academyLevel;
                        cond.reputation = reputation;
                        cond.type = clanType;
                        srv.ConditionsChange(cond).addOnce(_conditionsChanged);
                    }
                    if (_needDescriptionUpdate)
                    {
                        var desc = new ClanData_Description();
                        desc.clanId = clans.stateInfo.clanId;
                        desc.name = clanName;
                        desc.emblem = clanEmblem;
                        srv.DescriptionChange(desc).addOnce(_descriptionChanged);
                    }
                }
            } else
            {
                _execute_complete(OUT_ERROR);
            }

        }

        /// <summary>
        /// A rejected change sets isAccess to false and ends the command with an error.
        /// </summary>
        private void _descriptionChanged(bool isAccess)
        {
            if (!isAccess)
            {
                _onRejected();
                return;
            }
            _needDescriptionUpdate = false;
            _update();
        }

        private void _update()
        {
            // If only the description differed, _needConditionsUpdate was false from the start, so
            // the description answer alone completes the command.
            if (!_needDescriptionUpdate && !_needConditionsUpdate)
            {
                _execute_complete();
            }
        } 

        private void _conditionsChanged(bool isAccess)
        {
            if (!isAccess)
            {
                _onRejected();
                return;
            }
            _needConditionsUpdate = false;
            _update();
        }

        private void _onRejected()
        {
            // If both calls are rejected, only the first rejection sets isAccess to false and ends
            // with an error; the second finds isAccess already false and does nothing.
            if (this.isAccess)
            {
                this.isAccess = false;
                _execute_complete(OUT_ERROR);
            }
        }

        public override void reset()
        {
            // After base.reset, the main-mod task is removed and any inner commands are reset and
            // released.
            base.reset();
            mainMod.removeTask("ComClan_ChangeDescription");
            if (_comGetStatus != null) _comGetStatus.reset();
            _comGetStatus = null;
            if (_comGetData != null) _comGetData.reset();
            _comGetData = null;
        }
    }
}
