/*
 * Init waits for the server's chat state and only then reports InitComplete. Activate subscribes
 * the four server push handlers before reporting ready, and Destroy unsubscribes them and destroys
 * every room. Rooms are kept in _rooms keyed by RoomId.uid. connect asks the server, and
 * _connected adds the room only when access is granted; disconnect drops the room locally before
 * telling the server. Pushes that name a room not in _rooms are ignored.
 */
using System.Collections.Generic;
using Brirerix.modules.chat.data;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.chat
{
    /// <summary>
    /// Chat rooms of the player: loads the chat state, keeps one RoomBehavior per connected room and
    /// passes the server's pushes to the room they name.
    /// </summary>
    public class ChatModule : GameModule
    {
        [Inject] public IInjector injector;
        [Inject] public INetBridge_Chat srv;

        private ChatStateInfo _info;
        private Dictionary<string, RoomBehavior> _rooms = new Dictionary<string, RoomBehavior>();

        public override void Init()
        {
            base.Init();
            // With addOnce only the first chat state is handled. It is stored before InitComplete,
            // so _onInvited can rely on _info.
            srv.Init().addOnce(_initComplete);
        }

        private void _initComplete(ChatStateInfo info)
        {
            _info = info;
            InitComplete();
        }

        public override void Activate()
        {
            base.Activate();
            srv.MessageReceived.add(_onMessage);
            srv.UserAdded.add(_onUserAdded);
            srv.UserRemoved.add(_onUserRemoved);
            srv.RoomInvited.add(_onInvited);
            ready();
        }

        /// <summary>Null when the room is not connected.</summary>
        public virtual RoomBehavior getRoom(RoomId roomId)
        {
            RoomBehavior room;
            return _rooms.TryGetValue(roomId.uid, out room) ? room : null;
        }

        /// <summary>
        /// A room already connected is not asked for again; a refused connect changes nothing.
        /// </summary>
        public virtual void connect(RoomId roomId)
        {
            if (getRoom(roomId) != null)
                return;
            srv.Connect(roomId).addOnce(_connected);
        }

        private void _connected(bool isAccess, Room room)
        {
            // Checked again because two connect calls for the same room can both be pending before
            // either one answers; the later answer is then dropped.
            if (!isAccess || getRoom(room.id) != null)
                return;
            RoomBehavior behavior = new RoomBehavior(room);
            // Injections are applied before init and play, so they are already in place when those
            // steps run.
            injector.InjectInto(behavior);
            behavior.init();
            behavior.play();
            _rooms[room.id.uid] = behavior;
        }

        public virtual void disconnect(RoomId roomId)
        {
            RoomBehavior room = getRoom(roomId);
            // An unknown room returns here, so the server is told only about rooms connected
            // through this module.
            if (room == null)
                return;
            _rooms.Remove(roomId.uid);
            room.destroy();
            srv.ChatDisconnect(roomId);
        }

        private void _onMessage(RoomId roomId, ChatMessage message)
        {
            RoomBehavior room = getRoom(roomId);
            if (room != null)
                room.onMessageReceived(message);
        }

        private void _onUserAdded(RoomId roomId, int gid)
        {
            RoomBehavior room = getRoom(roomId);
            if (room != null)
                room.onUserAdded(gid);
        }

        private void _onUserRemoved(RoomId roomId, int gid)
        {
            RoomBehavior room = getRoom(roomId);
            if (room != null)
                room.onUserRemoved(gid);
        }

        private void _onInvited(RoomId roomId)
        {
            // Only peer-to-peer invites are recorded, and each room only once, since hasP2P
            // compares room uids.
            if (roomId.type == RoomTypes.P2P_ROOM && !_info.hasP2P(roomId))
                _info.p2plist.Add(roomId);
        }

        public override void Destroy()
        {
            base.Destroy();
            srv.MessageReceived.remove(_onMessage);
            srv.UserAdded.remove(_onUserAdded);
            srv.UserRemoved.remove(_onUserRemoved);
            srv.RoomInvited.remove(_onInvited);
            foreach (RoomBehavior room in _rooms.Values)
                room.destroy();
            _rooms.Clear();
        }
    }
}
