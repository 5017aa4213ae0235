/*
 * Exposes chat requests and pushed chat events over the bridge. Requests such as Init, Connect and
 * SendMessage each build one SR object, pass it to _request and return its completion promise. The
 * four event signals come from callback objects registered through the base class the first time
 * each property is read. These objects are cached in fields, so later reads return the same
 * signal.
 */
#region Using
using Glib.socket;
using Brirerix.modules.chat.data;
using Brirerix.net.sock.requests.data_request.chat;
using org.osflash.signals;
#endregion

namespace Brirerix.net.bridge {
	public class NetBridge_Chat : NetBridge_Base, INetBridge_Chat {
		/// <summary>
		/// Each of these fields stays null until its property is first read; a non-null field means
		/// its callback has already been registered.
		/// </summary>
		private SR_3506_ChatMessageReceived _received;
		private SR_3507_ChatUserAdded _userAdded;
		private SR_3508_ChatUserRemoved _userRemoved;
		private SR_3509_ChatRoomInvited _roomInvited;

		public NetBridge_Chat() : base() {
		}

		public Signal<RoomId> RoomInvited {
			// The assignment inside the conditional registers and caches the callback in one
			// expression, so both branches return COMPLETE of the same stored object.
			get { return this._roomInvited == null ? (this._roomInvited = this._registerCallback(new SR_3509_ChatRoomInvited())).COMPLETE : this._roomInvited.COMPLETE; }
		}

		public Signal<RoomId, ChatMessage> MessageReceived {
			get { return this._received == null ? (this._received = this._registerCallback(new SR_3506_ChatMessageReceived())).COMPLETE : this._received.COMPLETE; }
		}

		public Signal<RoomId, int> UserAdded {
			get { return this._userAdded == null ? (this._userAdded = this._registerCallback(new SR_3507_ChatUserAdded())).COMPLETE : this._userAdded.COMPLETE; }
		}

		public Signal<RoomId,int> UserRemoved {
			get { return this._userRemoved == null ? (this._userRemoved = this._registerCallback(new SR_3508_ChatUserRemoved())).COMPLETE : this._userRemoved.COMPLETE; }
		}

		public Promise<ChatStateInfo> Init() {
			return this._request(new SR_3500_ChatInit()).COMPLETE;
		}

		public Promise<bool> PlayerRoomUpdate(RoomId roomId, int timestamp) {
			return this._request(new SR_3501_ChatPlayerRoomUpdate(roomId, timestamp)).COMPLETE;
		}

		public Promise<bool, Room> Connect(RoomId roomId) {
			return this._request(new SR_3504_ChatConnect(roomId)).COMPLETE;
		}

		public Promise<bool> SendMessage(RoomId roomId, string message) {
			return this._request(new SR_3505_ChatSendMessage(roomId, message)).COMPLETE;
		}

		public Promise<bool> ChatDisconnect(RoomId roomId) {
			return this._request(new SR_3510_ChatDisconnect(roomId)).COMPLETE;
		}
	}
}
