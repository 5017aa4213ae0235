/*
 * Chat server calls addressed by RoomId: init, room updates with a timestamp, connecting, sending
 * and disconnecting. Signals report invites, received messages, and users added to or removed from
 * a room.
 */
using Brirerix.modules.chat.data;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Chat : INetBridge
	{
		Signal<RoomId> RoomInvited { get; }

		Signal<RoomId, ChatMessage> MessageReceived { get; }

		Signal<RoomId, int> UserAdded { get; }

		Signal<RoomId, int> UserRemoved { get; }

		Promise<ChatStateInfo> Init();

		Promise<bool> PlayerRoomUpdate(RoomId roomId, int timestamp);

		Promise<bool, Room> Connect(RoomId roomId);

		Promise<bool> SendMessage(RoomId roomId, string message);

		Promise<bool> ChatDisconnect(RoomId roomId);
	}
}
