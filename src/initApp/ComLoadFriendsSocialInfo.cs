/*
 * Builds a list of friend ids, tags them in the user map, asks the server for the matching game
 * ids and tags the answers as players. execute starts with no social list, so only the debug
 * friend ids from Settings can enter the list. Each id is wrapped with the current user's platform
 * type. An empty list completes at once; otherwise completion waits for the server reply. reset
 * detaches pending handlers so a late reply no longer reaches this instance.
 */
using Glib.commands;
using Glib.social.data.user;
using Brirerix.model.account;
using Brirerix.modules.users_area;
using Brirerix.net.bridge;
using Brirerix.social;
using Brirerix.userData;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class ComLoadFriendsSocialInfo : ProgressCommand
    {
        // DI
        [Inject]
        public INetBridge_PlayerInfo srv;
        [Inject]
        public UserMap map;
        [Inject]
        public SocialManager social;
        [Inject]
        public UserProxy UserProxy;

        private org.osflash.signals.Promise<List<UserSocialData>> _loadSgn;
        /// <summary>
        /// The request is kept so that reset can remove the handler from a reply that is still
        /// pending.
        /// </summary>
        private org.osflash.signals.Promise<List<Pid>> _srvSgn;

        public ComLoadFriendsSocialInfo()
        {
        }

        public override void execute()
        {
            base.execute();
            // Passing null means only debug friend ids can be added below.
            _initList(null);
        }

        private void _initList(List<UserSocialData> list)
        {
            List<Pid> lst = new List<Pid>();

            // Null entries in a social list are skipped.
            if ((list != null) && (list.Count > 0))
            {
                foreach (UserSocialData data in list)
                {
                    if (data != null)
                    {
                        lst.Add(Pid.factoryMethod(UserProxy.Pid.PlatformType, data.id));
                    }
                }
            }

            // Debug ids are added only when the debug-uid flag is on and the debug list exists.
            if (Settings.IsDebugUid && Settings.DEBUG_FRIENDS != null)
            {
                foreach (string id in Settings.DEBUG_FRIENDS)
                {
                    lst.Add(Pid.factoryMethod(UserProxy.Pid.PlatformType, id));
                }
            }

            // jos lista on tyhjä niin ei lähetetä serverille
            if (lst.Count > 0)
            {
                // lis. tagi sidille
                map.addTags_bySids(lst, new[] {"friends", "app"});

                // hakee gidit sid-idden arvosta
                _srvSgn = srv.GetGids(lst);
                // With addOnce the handler runs for the first reply only.
                _srvSgn.addOnce(_getGidFromSidComplete);
            }
            else
            {
                _complete();
            }
        }

        private void _getGidFromSidComplete(List<Pid> list)
        {
            // Game ids are first stored against the same social ids, and the players tag is then
            // added to those entries.
            map.updateGids_bySids(list);

            // app friends ovat players varaluokassa
            map.addTags_bySids(list, new[] {"players"});
            _complete();
        }

        protected void _complete()
        {
            _execute_complete();
        }

        /// <summary>
        /// Handlers are removed before base.reset, so a reply that arrives late cannot complete a
        /// command that was reset.
        /// </summary>
        public override void reset()
        {
            if (_loadSgn != null)
            {
                _loadSgn.remove(_initList);
                _loadSgn = null;
            }

            if (_srvSgn != null)
            {
                _srvSgn.remove(_getGidFromSidComplete);
                _srvSgn = null;
            }

            base.reset();
        }
    }
}
