/*
 * Builds the list of users that an invite event can be sent to. The candidates come from the users
 * area map, and when limit is below their count a random sample is taken. Social info is loaded
 * for the chosen uids, and each user is then given the first invite model that fits, or skipped.
 * It fails with OUT_ERROR when the users area is not ready or the event is not an invite event.
 * With no candidates it completes normally with an empty list.
 */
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
        /// <summary>
        /// -1 takes every candidate; any other value caps the sample at that many.
        /// </summary>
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
            // The flag stays true only when no invite in the event is for app users; only then are
            // "players" and, on platform types 3 and 2, "app" added.
            bool flag = true;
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
                if (this.UserProxy.Pid.PlatformType == 3 || this.UserProxy.Pid.PlatformType == 2)
                    list.Add("app");
            }
            List<UserItem> items = this.usersArea.map.getItems(include, list.ToArray());
            if (items == null)
                return;
            // Sampling when the limit is below the count: each pick is removed from items, so no
            // user is taken twice. For example, 400 candidates with limit 250 give 250 distinct
            // users and leave 150 in items.
            if (this.limit == -1 || this.limit >= items.Count)
            {
                this._list = items;
            }
            else
            {
                this._list = new List<UserItem>();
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
                    // An empty or null list skips the social load and finishes at once.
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

        /// <summary>
        /// Finishes whatever the load returned; the result is built from _list, not from the loaded
        /// info.
        /// </summary>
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
        /// Invites are checked in order. On platform types 3 and 2, a non-app invite meeting a user
        /// tagged "app" rejects the user outright, even if a later invite would fit. App invites
        /// fit users tagged "players", and non-app invites fit users without that tag. For example,
        /// with [non-app A, app B], a user with "players" and no "app" skips A and gets B.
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
            // Stops a social load still running.
            if (this._com != null)
                this._com.reset();
            this._com = null;
        }
    }
}
