/*
 * Checks clan news, clan user-state bookkeeping and chat room ids against byte buffers shaped the
 * way the server sends them. NewsBuffer writes the layout that fromBuffer reads, and the room test
 * writes ids and reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using Brirerix.modules.chat.data;
using Brirerix.modules.chat.utils;
using Brirerix.modules.clan.data;
using Xunit;

namespace Brirerix.Tests
{
	// Clan data and chat rooms as the server sends them (jobs G1, G2).
	public class ModulesTests
	{
		/// <summary>
		/// Layout: clan id, a boolean and a short count; then, for each news, its id, a gid of 100
		/// plus the id, a JOINED type byte and the value 5000, so news 3 carries gid 103. Position
		/// is reset to 0 because reading starts from there.
		/// </summary>
		private static ByteArray NewsBuffer(int clanId, params int[] newsIds)
		{
			var bytes = new ByteArray();
			bytes.WriteInt(clanId);
			bytes.WriteBoolean(true);
			bytes.WriteShort(newsIds.Length);
			foreach (int id in newsIds)
			{
				bytes.WriteInt(id);
				bytes.WriteInt(100 + id);
				bytes.WriteByte(ClanClientNews.JOINED);
				bytes.WriteInt(5000);
			}
			bytes.Position = 0;
			return bytes;
		}

		/// <summary>
		/// updateData compares ids. Id 1 is only in the stored set, so it is removed and signalled;
		/// id 3 is only in the fresh set, so it is added and signalled; id 2 is in both and raises
		/// neither. The clan id stays 7.
		/// </summary>
		[Fact]
		public void ClanNewsUpdateDropsMissingAndAddsNew()
		{
			var stored = new ClanData_News();
			stored.fromBuffer(NewsBuffer(7, 1, 2));
			var fresh = new ClanData_News();
			fresh.fromBuffer(NewsBuffer(7, 2, 3));
			var removed = new List<int>();
			var added = new List<int>();
			stored.REMOVED.add(id => removed.Add(id));
			stored.ADDED.add(id => added.Add(id));

			stored.updateData(fresh);

			Assert.Equal(new[] { 1 }, removed);
			Assert.Equal(new[] { 3 }, added);
			Assert.Null(stored.getNews(1));
			Assert.Equal(103, stored.getNews(3).gid);
			Assert.Equal(7, stored.clanId);
		}

		/// <summary>
		/// Removal needs more than the gid to match: timestamp 11 leaves the stored state in place,
		/// while timestamp 10 removes it.
		/// </summary>
		[Fact]
		public void UserStateIsRemovedOnlyWhenItIsTheStoredOne()
		{
			var states = new ClanData_UserState();
			states.updateState(new ClanUserState { gid = 4, state = 1, timestamp = 10 });

			states.removeState(new ClanUserState { gid = 4, state = 1, timestamp = 11 });
			Assert.NotNull(states.getState(4));

			states.removeState(new ClanUserState { gid = 4, state = 1, timestamp = 10 });
			Assert.Null(states.getState(4));
		}

		/// <summary>
		/// A gid room built from 9 and 3 reads back as room.1.3.9, and a clan room as room.0.42. A
		/// P2P id with a single companion cannot be written and throws ArgumentException.
		/// </summary>
		[Fact]
		public void RoomIdsRoundTripThroughTheBuffer()
		{
			var bytes = new ByteArray();
			RoomUtils.roomId_toBuffer(RoomUtils.roomId_byGid(9, 3), bytes);
			RoomUtils.roomId_toBuffer(RoomUtils.roomId_byClan(42), bytes);
			bytes.Position = 0;

			Assert.Equal("room.1.3.9", RoomUtils.roomId_fromBuffer(bytes).uid);
			Assert.Equal("room.0.42", RoomUtils.roomId_fromBuffer(bytes).uid);

			var single = new RoomId_P2P();
			single.addCompanion(5);
			Assert.Throws<ArgumentException>(() => RoomUtils.roomId_toBuffer(single, new ByteArray()));
		}
	}
}
