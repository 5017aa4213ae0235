/*
 * Runs timer, mailbox, game-mode and user-link controllers alone, with their collaborators set
 * through public properties and no injector. Time is driven by dispatching GlobalTimer.onTick by
 * hand. Server replies come from a fake bridge whose promise the test resolves. Game modes are
 * handled by a fake manager that counts ToDefault calls. Each test then checks the proxies and the
 * signals those controllers raise.
 */
using System.Collections.Generic;
using Brirerix.controller.mailbox;
using Brirerix.controller.timers;
using Brirerix.controller.user;
using Brirerix.gameModes;
using Brirerix.gameModes.cmds;
using Brirerix.items;
using Brirerix.model.account;
using Brirerix.model.mailbox;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Brirerix.utils;
using org.osflash.signals;
using Xunit;

namespace Brirerix.Tests
{
	// The waits of respawning objects, orders and crafts run on the global tick.
	public class ControllersTests
	{
		[Fact]
		public void TimersServiceCompletesADueTimerOnce()
		{
			var serverTime = new ServerTime();
			serverTime.Init(1000);
			var proxy = new TimersProxy();
			var signals = new TimerSignals();
			var tick = new GlobalTimer();
			var service = new TimersService {
				GlobalTimer = tick, TimerSignals = signals, TimersProxy = proxy,
				TimersProvider = new TimersProvider { TimersProxy = proxy, ServerTime = serverTime }
			};
			int now = serverTime.CurrentTime;
			// Timer 1 starts now with 60 to run. Timer 2 started 61 before now with a length of
			// 60, so it is already one past due.
			proxy.TimerModels[1] = new TimerModel { Uid = 1, IsStarted = true, Timestamp = now, Time = 60 };
			proxy.TimerModels[2] = new TimerModel { Uid = 2, IsStarted = true, Timestamp = now - 61, Time = 60 };
			var completed = new List<int>();
			signals.TimerCompleted.add(completed.Add);

			service.Activate();
			// Activate must come first so that the service hears the single tick dispatched here.
			tick.onTick.dispatch();

			// Only the overdue timer completes: it is marked complete and no longer started, while
			// timer 1 is untouched.
			Assert.Equal(new[] { 2 }, completed);
			Assert.True(proxy.TimerModels[2].IsComplete);
			Assert.False(proxy.TimerModels[2].IsStarted);
			Assert.False(proxy.TimerModels[1].IsComplete);
		}

		[Fact]
		public void GlobalTimerControlCompletesPropsWhenTheirSecondsRunOut()
		{
			var tick = new GlobalTimer();
			var control = new GlobalTimerControl { timer = tick };
			var calls = new List<string>();
			// The callback receives V1 and V2, so the call is recorded as "craft3" when the two
			// seconds run out.
			var slot = new TimeProps<string, int> { LeftSeconds = 2, V1 = "craft", V2 = 3, Callback = (c, i) => calls.Add(c + i) };
			var removed = new TimeProps { LeftSeconds = 1, Callback = () => calls.Add("removed") };
			control.Add(slot);
			control.Add(removed);
			// The prop is removed before any tick, so its callback never runs.
			control.Remove(removed);

			tick.onTick.dispatch();
			// One tick leaves the slot at 1 second, so there is no call yet.
			Assert.Empty(calls);
			tick.onTick.dispatch();
			// The second tick brings it to 0 and calls back. The third tick adds nothing, so a
			// finished prop is called only once.
			tick.onTick.dispatch();

			Assert.Equal(new[] { "craft3" }, calls);
		}
			/// <summary>
			/// Records each request the mailbox commands send. GetMessages hands back Reply, which
			/// the test dispatches later as the server's answer. GetMessageAward returns null
			/// because no test here uses it.
			/// </summary>
			class FakeMailboxBridge : INetBridge_Mailbox
		{
			public readonly Promise<List<MailboxMessageModel>> Reply = new Promise<List<MailboxMessageModel>>();
			public readonly List<string> Sent = new List<string>();
			public void Init(global::Glib.socket.SocketController socket) { }
			public Promise<List<MailboxMessageModel>> GetMessages(string languageCode) { Sent.Add("get " + languageCode); return Reply; }
			public Promise<int, List<ItemPoint>, bool> GetMessageAward(int messageId) => null;
			public void ReadMessage(int messageId) => Sent.Add("read " + messageId);
		}

		// The mailbox commands send through the net bridge; the model changes on the reply, or at once for a read.
		[Fact]
		public void MailboxCommandsLoadOnTheReplyAndReadOnlyNewMessages()
		{
			var bridge = new FakeMailboxBridge();
			var proxy = new MailboxProxy();
			var signals = new MailboxSignals();
			int received = 0, unreadChanges = 0;
			signals.MessagesReceived.add(() => received++);
			signals.UnreadMessagesCountChange.add(() => unreadChanges++);
			// A new LanguageProxy gives the code "en", which the request carries.
			var load = new CmdMailboxLoadMessages { NetBridgeMailbox = bridge, MailboxProxy = proxy, MailboxSignals = signals, LanguageProxy = new LanguageProxy() };

			load.execute();
			Assert.Equal(new[] { "get en" }, bridge.Sent);
			// The proxy is still empty until the reply is dispatched.
			Assert.Equal(0, proxy.MessagesCount);
			// The two messages are one in the default state and one already read, so the unread
			// count becomes 1.
			bridge.Reply.dispatch(new List<MailboxMessageModel> { new MailboxMessageModel { Id = 1 }, new MailboxMessageModel { Id = 2, State = MailboxMessageModel.STATE_READ } });
			Assert.Equal(1, received);
			Assert.Equal(1, proxy.UnreadMessagesCount);

			var read = new CmdMailboxReadMessage { NetBridgeMailbox = bridge, MailboxProxy = proxy, MailboxSignals = signals };
			// Of the ids 1, 2, 1 and 9, only 1 is sent once: 2 is already read, the repeat of 1 is
			// dropped, and 9 is not in the model.
			read.Init(new[] { 1, 2, 1, 9 }).execute();
			// Reading the already-read message 2 again sends nothing.
			read.Init(2).execute();
			Assert.Equal(new[] { "get en", "read 1" }, bridge.Sent);
			Assert.Equal(0, proxy.UnreadMessagesCount);
			// The unread-count signal fired once in total: the load's reply did not raise it, the
			// first read did, and the repeat read did not.
			Assert.Equal(1, unreadChanges);
		}

		/// <summary>
		/// Starts in Move mode and counts ToDefault calls, which switch it to Main, so the test can
		/// see when the command leaves the move mode.
		/// </summary>
		class FakeModeManager : IGameModeManager
		{
			public GameModeId Id = GameModeId.Move;
			public int ToDefaults;
			public IGameMode Current => null;
			public GameModeId CurrentId => Id;
			public bool IsDefault => Id == GameModeId.Main;
			public void Init() { }
			public void ToDefault() { ToDefaults++; Id = GameModeId.Main; }
			public void Set(GameModeId newModeId, object data = null) => Id = newModeId;
		}

		// Move mode stays on while no key turns it off; turning it off leaves an active move mode once.
		[Fact]
		public void DisablingMoveModeLeavesTheMoveModeOnlyWhenItEndsIt()
		{
			var proxy = new GameModeProxy();
			var manager = new FakeModeManager();
			var cmd = new CmdSetMoveModeEnabled { GameModeProxy = proxy, GameModeManager = manager };

			// The first disabling key turns move mode off, and the manager is sent back to its
			// default (Main).
			cmd.Init(false, "tutorial").execute();
			Assert.False(proxy.MoveModeEnabled);
			Assert.Equal(GameModeId.Main, manager.CurrentId);
			// The test puts the manager back into Move by hand, so that it can see whether later
			// calls leave it.
			manager.Id = GameModeId.Move;
			// A second key also disables the mode. The mode is already off, so the current mode is
			// not left again.
			cmd.Init(false, "window").execute();
			// Re-enabling "tutorial" alone is not enough while "window" still disables it, and the
			// Move mode is not left.
			cmd.Init(true, "tutorial").execute();
			Assert.False(proxy.MoveModeEnabled);
			Assert.Equal(GameModeId.Move, manager.CurrentId);
			cmd.Init(true, "window").execute();
			Assert.True(proxy.MoveModeEnabled);
			// ToDefault ran once: only the switch from enabled to disabled leaves the move mode.
			Assert.Equal(1, manager.ToDefaults);
		}
			// The social link is kept across runs in PlayerPrefs: saved from UserProxy, restored into a new one.
		[Fact]
		public void SavedLinkStateIsRestoredAndAnUndefinedLinkErasesIt()
		{
			var saved = new UserProxy();
			// The link of type 20 holds a Pid with uid "g-7" and the Accepted state. The command
			// saves it, and a fresh proxy restores both.
			saved.SetLink(20, Pid.factoryMethod(20, "g-7"), PlatformLink.States.Accepted);
			new ComUserSaveLink { UserProxy = saved }.Init(20).execute();
			var restored = new UserProxy();
			new ComUserGetLinkStatus { UserProxy = restored }.execute();
			Assert.Equal(PlatformLink.States.Accepted, restored.GetLinkState(20));
			Assert.Equal("g-7", restored.GetLink(20).Uid);

			// A Declined link with no Pid restores its state while its Pid stays null.
			saved.SetLink(20, null, PlatformLink.States.Declined);
			new ComUserSaveLink { UserProxy = saved }.Init(20).execute();
			new ComUserGetLinkStatus { UserProxy = restored = new UserProxy() }.execute();
			Assert.Equal(PlatformLink.States.Declined, restored.GetLinkState(20));
			Assert.Null(restored.GetLink(20).Pid);

			// After RemoveLink the saved entry is erased, so a fresh proxy restores no link of
			// type 20.
			saved.GetLink(20).RemoveLink();
			new ComUserSaveLink { UserProxy = saved }.Init(20).execute();
			new ComUserGetLinkStatus { UserProxy = restored = new UserProxy() }.execute();
			Assert.Null(restored.GetLink(20));
		}
	}
}
