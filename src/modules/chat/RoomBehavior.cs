/*
 * Keeps one chat room's message list and member gid list in step with server callbacks, and
 * reports each change through the signals below. Outgoing text goes to the room through the
 * injected chat bridge. Every public entry point acts only while the inherited _inProccess flag is
 * set, so calls that arrive while the behavior is not running change nothing and dispatch nothing.
 */
using Glib.behavior;
using Brirerix.modules.chat.data;
using Brirerix.net;
using Brirerix.net.bridge;
using org.osflash.signals;
using System;
using Mivotix.Di;

namespace Brirerix.modules.chat
{
    public class RoomBehavior : Behavior
    {

        [Inject] public INetBridge_Chat srv;
        [Inject] public IServerTime serverTime;

        private Room _room;

        //---------------------------
        // SIGNALS
        //---------------------------

        public Signal<int> USER_ADDED = new Signal<int>();
        public Signal<int> USER_REMOVED = new Signal<int>();

        public Signal<ChatMessage> ROOM_MESSAGE_ADDED = new Signal<ChatMessage>();
        public Signal<ChatMessage> ROOM_MESSAGE_REMOVED = new Signal<ChatMessage>();

        //---------------------------
        //----------------------------------
        //    PUBLIC METHODS
        //----------------------------------

        public RoomBehavior(Room room)
        {
            _room = room;
        }

        public virtual Room room => _room;

        protected override void _start()
        {
            base._start();
        }

        protected override void _stop()
        {
            base._stop();
        }

        public void sendMessage(string message)
        {
            // Only space characters are trimmed for the emptiness test, so a text such as "   " is
            // not sent. The text that is sent is the untrimmed original.
            if (_inProccess && !string.IsNullOrEmpty(message.Trim(' ')))
            {
                srv.SendMessage(_room.id, message);
            }
        }

        //----------------------------------
        //    CALLBACKS
        //----------------------------------

        public void onMessageReceived(ChatMessage message)
        {
            if (_inProccess)
            {
                // Messages are appended with no duplicate check, unlike gids, so a repeated
                // callback adds the same message twice.
                _room.messages.Add(message);
                ROOM_MESSAGE_ADDED.dispatch(message);
            }
        }

        public void onUserAdded(int gid)
        {
            if (_inProccess)
            {
                // The IndexOf guard keeps each gid in the list once. Adding a gid that is already
                // present changes nothing and dispatches no USER_ADDED.
                if (_room.gids.IndexOf(gid) < 0)
                {
                    _room.gids.Add(gid);
                    USER_ADDED.dispatch(gid);
                }
            }
        }

        public void onUserRemoved(int gid)
        {
            if (_inProccess)
            {
                // Only the first match is removed. A gid that is not in the list dispatches no
                // USER_REMOVED.
                var index = _room.gids.IndexOf(gid);
                if (index >= 0)
                {
                    _room.gids.RemoveAt(index);
                    USER_REMOVED.dispatch(gid);
                }
            }
        }
    }
}
