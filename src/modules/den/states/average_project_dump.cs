namespace Brirerix.modules.den.states
{
    using System;

    public class DenState_Hired : DenState
    {
        protected Brirerix.confs.utils.TimeControl _hireTimeControl;

        public DenState_Hired()
        {
        }

        public override int leftHireTime
        {
            get
            {
                // Clamped so callers never see a negative time once the timer has expired.
                int leftTime = this._hireTimeControl.leftTime;
                if (leftTime < 0)
                    leftTime = 0;
                return leftTime;
            }
        }

        public override void init(Brirerix.modules.stateMachine.IntStateMachine _state_machine)
        {
            base.init(_state_machine);
            this._hireTimeControl = new Brirerix.confs.utils.TimeControl(0, 0);
            this.injector.InjectInto(this._hireTimeControl);
        }

        public override void beforeStart()
        {
            base.beforeStart();
            this.startTime();
        }

        public override void restart()
        {
            base.restart();
            this.startTime();
        }

        private void startTime()
        {
            // Uses addOnce because every start, including a restart, subscribes again after the
            // previous firing.
            this._hireTimeControl.TIME_IS_OUT.addOnce(new Action(this.onHireTimeIsOut));
            this._hireTimeControl.startTimestamp = this.denModule.initInfo.hireTimestamp;
            this._hireTimeControl.lifeTime = this.denModule.getCurrentHirePos().time;
            this._hireTimeControl.activate();
        }

        public override void stop()
        {
            base.stop();
            // Removing by a new delegate works because delegates to the same method on the same
            // target compare equal.
            this._hireTimeControl.TIME_IS_OUT.remove(new Action(this.onHireTimeIsOut));
            this._hireTimeControl.deactivate();
        }

        protected virtual void onHireTimeIsOut()
        {
            this.actualTime();
        }

        /// <summary>
        /// Asks the server for the real remaining hire time when the local countdown runs out.
        /// While the module is locked, another check is already pending, so this call returns
        /// without starting a second one.
        /// </summary>
        public void actualTime()
        {
            this._hireTimeControl.deactivate();
            if (this.denModule.IsLocked)
                return;
            // The lock under key "hired" blocks further checks until onActualHireTime unlocks it.
            GameModuleCmds.LockModule(this.denModule, false, "hired");
            this.srv.ActualHire().addOnce(new Action<int, int>(this.onActualHireTime));
        }

        private void onActualHireTime(int leftTime, int hide_id)
        {
            GameModuleCmds.UnlockModule(this.denModule, "hired");
            // A positive leftTime means the local clock ran ahead. Shifting the start stamp gives
            // the hire leftTime more seconds, and the state restarts with the corrected timer.
            if (leftTime > 0)
            {
                this.denModule.initInfo.hireTimestamp += leftTime;
                this.restartState();
                this.denModule.TIME_CORRECTED.dispatch();
            }
            else
            {
                // The hire has ended: the hire fields are cleared, the state timestamp is set to
                // now, and the machine moves to state 0.
                this.denModule.initInfo.hireTimestamp = 0;
                this.denModule.initInfo.hireIndex = -1;
                this.denModule.initInfo.stateTimestamp = this.timer.CurrentTime;
                this.denModule.initInfo.hire = hide_id;
                this.startState(0);
            }
        }
    }
}

namespace Brirerix.modules.den.states
{
    public class DenState_InAward : DenState_Hired
    {
        public DenState_InAward()
        {
        }

        /// <summary>
        /// Left empty so that an award state never reacts to hire expiry.
        /// </summary>
        protected override void onHireTimeIsOut()
        {
        }
    }
}

namespace Brirerix.modules.den.states
{
    using Brirerix.confs.utils;
    using System;

    public class DenState_InRespawn : DenState_Hired
    {
        private TimeControl _respTimeControl;

        public DenState_InRespawn()
        {
        }

        public virtual int leftRespTime
        {
            get
            {
                int leftTime = this._respTimeControl.leftTime;
                if (leftTime < 0)
                    leftTime = 0;
                return leftTime;
            }
        }

        public override void init(Brirerix.modules.stateMachine.IntStateMachine _state_machine)
        {
            base.init(_state_machine);
            this._respTimeControl = new TimeControl(0, 0);
            this.injector.InjectInto(this._respTimeControl);
        }

        public override void beforeStart()
        {
            base.beforeStart();
            this.startTime();
        }

        public override void restart()
        {
            base.restart();
            this.startTime();
        }

        private void startTime()
        {
            this._respTimeControl.TIME_IS_OUT.addOnce(new Action(this.onRespTimeIsOut));
            // Respawn is counted from stateTimestamp with length resp_time, separately from the
            // inherited hire timer.
            this._respTimeControl.startTimestamp = this.denModule.initInfo.stateTimestamp;
            this._respTimeControl.lifeTime = this.denModuleInfo.resp_time;
            this._respTimeControl.activate();
        }

        public override void stop()
        {
            base.stop();
            this._respTimeControl.TIME_IS_OUT.remove(new Action(this.onRespTimeIsOut));
            this._respTimeControl.deactivate();
        }

        private void onRespTimeIsOut()
        {
            this._respTimeControl.deactivate();
            if (this.denModule.IsLocked)
                return;
            GameModuleCmds.LockModule(this.denModule, false, "respawn");
            this.srv.ActualResp().addOnce(new Action<bool, int>(this.onActualRespTime));
        }

        private void onActualRespTime(bool isActulaState, int leftTime)
        {
            GameModuleCmds.UnlockModule(this.denModule, "respawn");
            // A false flag means the server no longer treats this state as current. Nothing
            // changes here, and the lock has already been released.
            if (!isActulaState)
                return;
            if (leftTime > 0)
            {
                this.denModule.initInfo.stateTimestamp += leftTime;
                this.restartState();
                this.denModule.TIME_CORRECTED.dispatch();
            }
            else
            {
                // When the hire has run out as well, this runs the hire check instead of starting
                // state 1.
                if (this._hireTimeControl.leftTime <= 0)
                {
                    this.actualTime();
                    return;
                }
                // Respawn is finished: the state time is reset to now and the machine moves to
                // state 1.
                this.denModule.initInfo.stateTimestamp = this.timer.CurrentTime;
                this.startState(1);
            }
        }
    }
}

namespace Brirerix.modules.den.states
{
    public class DenState_ReadyToWork : DenState_Hired
    {
        public DenState_ReadyToWork()
        {
        }
    }
}

namespace Brirerix.modules.den.states
{
    using Brirerix.modules.stateMachine;

    public class DenState_Undefined : DenState
    {
        public DenState_Undefined()
        {
        }
    }
}

namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.modules.events.data;
    using Brirerix.net;
    using Brirerix.net.bridge;
    using System;
    using Mivotix.Di;

    public class ComEvent_Access : AsyncCommand
    {
        [Inject]
        public INetBridge_Events srv;
        [Inject]
        public IServerTime serverTime;
        public EventsMngStateInfo info;
        public bool isAccess;

        public ComEvent_Access()
        {
        }

        public override void execute()
        {
            base.execute();
            this.srv.Activate().addOnce(new Action<bool>(this._complete));
        }

        private void _complete(bool isAccess)
        {
            // A reply that arrives after the command was reset or completed is ignored.
            if (!this.in_proccess)
                return;
            this.isAccess = isAccess;
            this.info.isAccess = isAccess;
            // Records the server time at which access was checked.
            this.info.timestampAccessed = this.serverTime.CurrentTime;
            this._execute_complete();
        }
    }
}

namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.confs.info_mng;
    using Brirerix.modules.events.data;
    using Brirerix.modules.users_area;
    using Brirerix.modules.users_area.data;
    using Brirerix.social.com;
    using Brirerix.userData;
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class ComEvent_GetUserToInvite : AsyncCommand
    {
        private List<string> _uids = new List<string>();
        public int limit = 250;
        [Inject]
        public EventsInfoManager eventsInfo;
        [Inject]
        public UsersAreaMng usersArea;
        [Inject]
        public UserProxy UserProxy;
        [Inject]
        public IInjector injector;
        public int eventId;
        public List<InviteUserData> users;
        private EventModel_Invite _inviteEvent;
        private List<UserItem> _list;
        private ComSocial_LoadInfo _com;

        public ComEvent_GetUserToInvite()
        {
        }

        private void _initUserList()
        {
            string[] include = new string[1] { "friends" };
            List<string> list = new List<string>();
            list.Add("client");
            bool flag = true;
            // If any invite in the event targets app users, "players" and "app" are not added to
            // the exclusion list, so those users stay eligible.
            using (List<EventInviteModel>.Enumerator enumerator = this._inviteEvent.invites.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.is_app_user)
                    {
                        flag = false;
                        break;
                    }
                }
            }
            if (flag)
            {
                list.Add("players");
                // Platform types 2 and 3 also exclude users tagged "app".
                if (this.UserProxy.Pid.PlatformType == 3 || this.UserProxy.Pid.PlatformType == 2)
                    list.Add("app");
            }
            List<UserItem> items = this.usersArea.map.getItems(include, list.ToArray());
            // A null result from getItems leaves _list null, and execute then finishes with an
            // empty users list.
            if (items == null)
                return;
            // A limit of -1 means no cap. Any other value below -1 would leave this loop unable to
            // stop, because the count never gets below zero.
            if (this.limit == -1 || this.limit >= items.Count)
            {
                this._list = items;
            }
            else
            {
                this._list = new List<UserItem>();
                // Picks limit distinct items at random; removing each pick prevents duplicates.
                // Example: 10 items, limit 3 gives 3 different items and leaves 7 in items. A
                // limit of 0 gives an empty list.
                while (this._list.Count < this.limit)
                {
                    int index = Mat.RandomInt(0, items.Count - 1);
                    this._list.Add(items[index]);
                    items.RemoveAt(index);
                }
            }
        }

        public override void execute()
        {
            base.execute();
            if (this.usersArea.IsReady)
            {
                this._inviteEvent = this.eventsInfo.getEventInfo(this.eventId) as EventModel_Invite;
                if (this._inviteEvent != null)
                {
                    this._initUserList();
                    if (this._list != null && this._list.Count > 0)
                    {
                        foreach (UserItem userItem in this._list)
                            this._uids.Add(userItem.Pid.Uid);
                        this._loadSocialInfo();
                    }
                    else
                        this._finish();
                }
                else
                    this._execute_complete(OUT_ERROR);
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        private void _loadSocialInfo()
        {
            this._com = this.injector.GetInstance(typeof(ComSocial_LoadInfo)) as ComSocial_LoadInfo;
            this._com.uids = this._uids;
            this._com.finish.addOnce(new Action(this._infoLoaded));
            this._com.execute();
        }

        private void _infoLoaded()
        {
            this._finish();
        }

        private void _finish()
        {
            this.users = new List<InviteUserData>();
            if (this._list != null && this._list.Count > 0)
            {
                foreach (UserItem user in this._list)
                {
                    int inviteModel = this._checkInviteModel(user);
                    if (inviteModel != -1)
                    {
                        InviteUserData inviteUserData = new InviteUserData();
                        inviteUserData.userID = user.userID;
                        inviteUserData.eventId = this.eventId;
                        inviteUserData.inviteId = inviteModel;
                        this.users.Add(inviteUserData);
                    }
                }
            }
            this._execute_complete();
        }

        /// <summary>
        /// Returns the id of the first invite that fits the user, or -1 if none fits. On platform
        /// types 2 and 3, reaching a non-app-user invite while the user has the "app" tag rejects
        /// the user at once, even if a later invite would fit.
        /// </summary>
        private int _checkInviteModel(UserItem user)
        {
            foreach (EventInviteModel invite in this._inviteEvent.invites)
            {
                if (this.UserProxy.Pid.PlatformType == 3 || this.UserProxy.Pid.PlatformType == 2)
                {
                    if (!invite.is_app_user && user.hasTag("app"))
                        return -1;
                }
                if (invite.is_app_user && user.hasTag("players"))
                    return invite.id;
                if (!invite.is_app_user && !user.hasTag("players"))
                    return invite.id;
            }
            return -1;
        }

        public override void reset()
        {
            base.reset();
            if (this._com != null)
                this._com.reset();
            this._com = null;
        }
    }
}

namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.confs.info_mng;
    using Brirerix.items;
    using Brirerix.modules.events.data;
    using Brirerix.modules.events.utils;
    using Brirerix.modules.modificator.mainMod;
    using Brirerix.modules.resource;
    using Brirerix.net.bridge;
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class ComEvent_InviteLevelUp : AsyncCommand
    {
        [Inject]
        public INetBridge_Events srv;
        [Inject]
        public EventManager events;
        [Inject]
        public EventsInfoManager eventsInfo;
        [Inject]
        public IMainModMng mainMod;
        [Inject]
        public IResourceCmds ResourceCmds;
        public int eventId;
        public bool isAccess;

        public ComEvent_InviteLevelUp()
        {
        }

        public override void execute()
        {
            base.execute();
            if (this.events.ModuleState == ModuleStates.Ready)
            {
                if (this.events.getController(this.eventId) is Brirerix.modules.events.controller.B_EventControllerInvite controller
                    && controller.targetStateInfo.state == EventStates.EXECUTE
                    && EventUtils.inviteCanLevelUp(this.eventId, controller.targetStateInfo.level + 1, this.events, this.eventsInfo))
                {
                    this.mainMod.addTask(true, "ComEvent_InviteLevelUp");
                    this.srv.InviteLevelUp(this.eventId).addOnce(new Action<bool, List<ItemPoint>>(this._levelUpComplete));
                }
                else
                    this._execute_complete(OUT_ERROR);
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        private void _levelUpComplete(bool isAccess, List<ItemPoint> awards)
        {
            if (!this.in_proccess)
                return;
            this.isAccess = isAccess;
            if (isAccess)
            {
                // Awards are processed before the level changes, and only when the list is
                // non-empty.
                if (awards != null && awards.Count > 0)
                    this.ResourceCmds.Process(awards, false, true);
                // The local level is raised only after the server accepts. execute asked the
                // server for exactly level + 1, so this keeps the local level in step with the
                // server.
                ++((this.events.getController(this.eventId) as Brirerix.modules.events.controller.B_EventControllerInvite).targetStateInfo.level);
                this._execute_complete();
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        public override void reset()
        {
            base.reset();
            // Runs however the command ends, so the task added in execute is always released.
            // removeTask is also called when execute failed before addTask ran.
            this.mainMod.removeTask("ComEvent_InviteLevelUp");
        }
    }
}

namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.modules.events.data;
    using Mivotix.Di;

    public class ComEvent_OpenInviteWindow : AsyncCommand
    {
        [Inject]
        public EventManager events;
        [Inject]
        public IInjector injector;
        public int eventId;

        public ComEvent_OpenInviteWindow()
        {
        }

        public override void execute()
        {
            base.execute();
            if (this.events.ModuleState != ModuleStates.Ready)
            {
                this._execute_complete(OUT_ERROR);
            }
            else
            {
                // On success this command does not complete itself; _onCompleted is its only way
                // to finish with a key.
                if (!(this.events.getController(this.eventId) is Brirerix.modules.events.controller.B_EventControllerInvite controller) || controller.eventState != EventStates.EXECUTE)
                    this._execute_complete(OUT_ERROR);
            }
        }

        private void _onCompleted(string key)
        {
            this._execute_complete(key);
        }

        public override void reset()
        {
            base.reset();
        }
    }
}

namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.model.account;
    using Brirerix.modules.events.data;
    using Brirerix.modules.invites;
    using Brirerix.modules.invites.data;
    using Brirerix.modules.modificator.mainMod;
    using Brirerix.modules.playerInfo.info;
    using Brirerix.net;
    using Brirerix.net.bridge;
    using Brirerix.social.com;
    using Brirerix.userData;
    using org.osflash.signals;
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class ComEvent_SendInvite : AsyncCommand
    {
        [Inject]
        public InviteModule inviteModule;
        [Inject]
        public EventManager events;
        [Inject]
        public IMainModMng mainMod;
        [Inject]
        public INetBridge_Events srv;
        [Inject]
        public IServerTime serverTime;
        [Inject]
        public UserProxy UserProxy;
        [Inject]
        public IInjector injector;
        public int eventId;
        public UserID user;
        public int inviteId;
        public bool isAccess;
        private ComSocial_PersonInvite _com;
        private Dictionary<string, Pid> _users;

        public ComEvent_SendInvite()
        {
        }

        public override void execute()
        {
            base.execute();
            if (this.events.ModuleState == ModuleStates.Ready)
            {
                if (this.events.getController(this.eventId) is Brirerix.modules.events.controller.B_EventControllerInvite controller && controller.stateInfo.state == EventStates.EXECUTE && controller.targetModel.getInvite(this.inviteId) != null)
                {
                    this.mainMod.addTask(true, "ComEvent_SendInvite");
                    this._com = this.injector.GetInstance(typeof(ComSocial_PersonInvite)) as ComSocial_PersonInvite;
                    this._com.Pid = this.user.Pid;
                    this._com.message = controller.targetModel.getInviteMessage();
                    this._com.finish.addOnce(new Action(this._onInvited));
                    this._com.execute();
                }
                else
                    this._execute_complete(OUT_ERROR);
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        private void _onInvited()
        {
            List<Pid> invites = this._com.invites;
            this._com = null;
            if (invites != null)
            {
                Brirerix.modules.events.controller.B_EventControllerInvite eventController = this.events.getController(this.eventId) as Brirerix.modules.events.controller.B_EventControllerInvite;
                // Walks backwards so that RemoveAt does not shift entries that are still to be
                // checked. This drops people who already hold an invite from this event.
                for (int index = invites.Count - 1; index >= 0; --index)
                {
                    Pid pid = invites[index];
                    if (eventController != null && eventController.getInvite_byUserID(UserID.fromSid(pid)) != null)
                        invites.RemoveAt(index);
                }
            }
            if (invites == null || invites.Count <= 0)
            {
                this._execute_complete(OUT_ERROR);
            }
            else
            {
                // Keying by Pid.Key removes duplicate receivers, so each person gets one server
                // request, and the count below reaches zero exactly once.
                this._users = new Dictionary<string, Pid>();
                foreach (Pid pid1 in invites)
                    this._users[pid1.Key] = pid1;
                this.isAccess = true;
                foreach (Pid pid1 in this._users.Values)
                {
                    ComEvent_SendInvite.SendInviteClb sendInviteClb = new ComEvent_SendInvite.SendInviteClb(this.srv, this.eventId, pid1, this.inviteId);
                    sendInviteClb.COMPLETE.addOnce(new Action<Pid, bool, int>(this._sendInviteComplete));
                    sendInviteClb.Send();
                }
            }
        }

        /// <summary>
        /// Runs once for each receiver, in whatever order the server answers. The command completes
        /// only after every pending receiver has answered, and it reports an error if any single
        /// send failed.
        /// </summary>
        private void _sendInviteComplete(Pid pid, bool isAccess, int inviteUid)
        {
            if (!this.in_proccess)
                return;
            if (isAccess)
            {
                InviteModel invite = new InviteModel();
                invite.id = this.inviteId;
                invite.uid = inviteUid;
                invite.state = 0;
                invite.timestamp = this.serverTime.CurrentTime;
                invite.receiver = pid;
                invite.sender = this.UserProxy.Gid;
                this.inviteModule.sendInvite(invite);
                InviteLink inviteLink = new InviteLink();
                inviteLink.state = 0;
                inviteLink.id = this.inviteId;
                inviteLink.uid = inviteUid;
                inviteLink.Pid = pid;
                (this.events.getController(this.eventId) as Brirerix.modules.events.controller.B_EventControllerInvite).targetStateInfo.addInvite(inviteLink);
            }
            // isAccess starts true and can only be cleared, so one failure marks the whole batch
            // as failed.
            if (!isAccess)
                this.isAccess = false;
            // Pid.Key is removed even when the send failed, so failures also count toward
            // completion.
            this._users.Remove(pid.Key);
            if (this._users.Count > 0)
                return;
            if (this.isAccess)
                this._execute_complete();
            else
                this._execute_complete(OUT_ERROR);
        }

        public override void reset()
        {
            base.reset();
            if (this._com != null)
                this._com.reset();
            this._com = null;
            this.mainMod.removeTask("ComEvent_SendInvite");
        }

        /// <summary>
        /// Holds the receiver's Pid for one request, so the server reply, which carries no Pid, can
        /// be matched back to its receiver.
        /// </summary>
        private class SendInviteClb
        {
            public Promise<Pid, bool, int> COMPLETE = new Promise<Pid, bool, int>();
            public int eventId;
            public INetBridge_Events srv;
            public int inviteId;
            public Pid Pid;

            public SendInviteClb(INetBridge_Events srv, int eventId, Pid pid, int inviteId)
            {
                this.srv = srv;
                this.eventId = eventId;
                this.Pid = pid;
                this.inviteId = inviteId;
            }

            public void Send()
            {
                this.srv.InviteSend(this.eventId, this.Pid, this.inviteId).addOnce(new Action<bool, int>(this._sendInviteComplete));
            }

            private void _sendInviteComplete(bool isAccess, int inviteUid)
            {
                this.COMPLETE.dispatch(this.Pid, isAccess, inviteUid);
            }
        }
    }
}

namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.modules.events.data;
    using Brirerix.modules.invites;
    using Brirerix.modules.invites.data;
    using Brirerix.modules.modificator.mainMod;
    using Brirerix.net.bridge;
    using System;
    using Mivotix.Di;

    public class ComEvent_SpendInvite : AsyncCommand
    {
        [Inject]
        public EventManager events;
        [Inject]
        public InviteModule invitesModule;
        [Inject]
        public IMainModMng mainMod;
        [Inject]
        public INetBridge_Events srv;
        public int eventId;
        public int inviteUid;
        public bool isAccess;

        public ComEvent_SpendInvite()
        {
        }

        public override void execute()
        {
            base.execute();
            if (this.events.ModuleState == ModuleStates.Ready)
            {
                if (this.events.getController(this.eventId) is Brirerix.modules.events.controller.B_EventControllerInvite controller && controller.targetStateInfo.state == EventStates.EXECUTE)
                {
                    InviteLink invite = controller.getInvite(this.inviteUid);
                    InviteModel senderInvite = this.invitesModule.stateInfo.getSenderInvite(this.inviteUid);
                    // An invite can be redeemed only while its link state is 0 and the sender-side
                    // invite state is 1.
                    if (invite != null && invite.state == 0 && (senderInvite != null && senderInvite.state == 1))
                    {
                        this.mainMod.addTask(true, "ComEvent_SpendInvite");
                        this.srv.InviteReceiveInvite(this.eventId, this.inviteUid).addOnce(new Action<bool>(this._invitedSpended));
                    }
                    else
                        this._execute_complete(OUT_ERROR);
                }
                else
                    this._execute_complete(OUT_ERROR);
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        private void _invitedSpended(bool isAccess)
        {
            if (!this.in_proccess)
                return;
            if (isAccess)
            {
                (this.events.getController(this.eventId) as Brirerix.modules.events.controller.B_EventControllerInvite).targetStateInfo.spendInvite(this.inviteUid);
                this._execute_complete();
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        public override void reset()
        {
            base.reset();
            this.mainMod.removeTask("ComEvent_SpendInvite");
        }
    }
}

namespace Brirerix.modules.events.controller
{
    using global::Glib.behavior;
    using Brirerix.modules.events.data;

    public class B_EventBase : Behavior
    {
        private EventModel_Base _model;
        private EventStateInfo_Base _stateInfo;

        public B_EventBase(EventModel_Base model, EventStateInfo_Base stateInfo)
        {
            this._model = model;
            this._stateInfo = stateInfo;
        }

        public virtual EventModel_Base model
        {
            get
            {
                return this._model;
            }
        }

        public virtual int id
        {
            get
            {
                return this._model.id;
            }
        }

        public virtual EventStateInfo_Base stateInfo
        {
            get
            {
                return this._stateInfo;
            }
        }
    }
}

namespace Brirerix.modules.events.controller
{
    using global::Glib.behavior;
    using Brirerix.modules.events.data;
    using Brirerix.net;
    using System;
    using Mivotix.Di;

    public class B_EventController : B_StateMachine
    {
        [Inject]
        public IServerTime serverTime;
        private EventModel_Base _model;
        private EventStateInfo_Base _stateInfo;
        private EventScriptController _scriptController;

        public B_EventController(EventModel_Base model, EventStateInfo_Base stateInfo)
        {
            this._model = model;
            this._stateInfo = stateInfo;
            // Called from the constructor, so overrides run before the subclass constructor body.
            this._addStates();
        }

        public virtual int eventState
        {
            get
            {
                return (int) this.machineState;
            }
        }

        public virtual EventModel_Base model
        {
            get
            {
                return this._model;
            }
        }

        public virtual EventStateInfo_Base stateInfo
        {
            get
            {
                return this._stateInfo;
            }
        }

        public virtual int lifetime
        {
            get
            {
                if (this.stateInfo.state != EventStates.EXECUTE)
                    return 0;
                // The time remaining is the lifetime minus the time elapsed since the state
                // timestamp. Example: a lifetime of 3600 with a timestamp 1000 seconds old gives
                // 2600. The value is clamped at 0, and states other than EXECUTE always return 0.
                int num = this.model.lifetime - (this.serverTime.CurrentTime - this.stateInfo.timestamp);
                if (num < 0)
                    num = 0;
                return num;
            }
        }

        protected override void _validateState()
        {
            base._validateState();
            // The machine state always comes from stateInfo, so the controller follows server
            // data.
            this._machineState = this.stateInfo.state;
        }

        protected override void _start()
        {
            base._start();
            // Paired with the remove in _stop, which prevents duplicate handlers after a stop
            // followed by a start.
            this._stateInfo.STATE_CHANGED.add(new Action(this._onStateChanged));
        }

        private void _onStateChanged()
        {
            this.setMachineState((object) this._stateInfo.state);
        }

        protected override void _stop()
        {
            this._stateInfo.STATE_CHANGED.remove(new Action(this._onStateChanged));
            base._stop();
        }

        protected virtual void _addStates()
        {
            this.addState((object) EventStates.WAIT, new B_EventWait(this.model, this.stateInfo));
        }
    }
}
