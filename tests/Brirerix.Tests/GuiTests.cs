/*
 * Exercises the window core with hand-built doubles. A mediator subclass records every data it
 * applies, and a root manager double records only the keys it is asked to close. The tests cover
 * four things: the mediator lifecycle, the tag-based pending gate, the background-click command
 * over windows written straight into the proxy, and the open command, which parks a window until
 * the gate clears. Each test builds its own proxy, pending and layer objects, so no state passes
 * between tests.
 */
using System.Collections.Generic;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using UnityEngine;
using Xunit;

namespace Brirerix.Tests
{
	// The window core: mediator lifecycle, pending windows and background clicks (jobs A1, windows).
	public class GuiTests
	{
		/// <summary>
		/// Records each value of Data at the moment dataChanged runs, so a test can see how often
		/// and with what data the base class applied it.
		/// </summary>
		private class CountingMediator : UiMediatorComposite<string, Transform>
		{
			public List<string> Shown = new List<string>();

			public override void dataChanged()
			{
				// The base call runs before the record is taken; Shown keeps every call,
				// duplicates included.
				base.dataChanged();
				Shown.Add(Data);
			}
		}

		/// <summary>
		/// Only Close leaves a trace and every other call is ignored, so the test can see exactly
		/// which keys the command asked to close.
		/// </summary>
		private class RecordingRootManager : IUIRootManager
		{
			public List<string> Closed = new List<string>();
			public void Init() { }
			public void Toggle(UIRootData data) { }
			public void Open(UIRootData data) { }
			public void Close(string key) { Closed.Add(key); }
			public void CloseByTags(List<string> tags, string except) { }
			public void CloseByTag(string tag) { }
			public void Initiate(UIRootData data) { }
		}

		/// <summary>
		/// Data set before Initialize is not applied, even though the mediator is enabled;
		/// Initialize then applies it once. Data set while disabled waits and is applied on the
		/// next Enable, so Shown grows from one entry to two.
		/// </summary>
		[Fact]
		public void MediatorAppliesDataOnlyWhileEnabledAndBuilt()
		{
			var parent = new CountingMediator();
			var child = new CountingMediator();
			parent.Data = "early";
			parent.Enable();
			Assert.Empty(parent.Shown);

			parent.Initialize(new GameObject("parent"));
			Assert.Equal(new[] { "early" }, parent.Shown);
			Assert.Equal(UiMediatorState.Enabled, parent.State);

			parent.Disable();
			parent.Data = "hidden";
			Assert.Single(parent.Shown);
			parent.Enable();
			Assert.Equal("hidden", parent.Shown[1]);

			// The child is built but never enabled itself, yet after AddChild it reports the
			// parent's Enabled state; destroying the parent also destroys it.
			child.Initialize(new GameObject("child"));
			parent.AddChild(child);
			Assert.Equal(UiMediatorState.Enabled, child.State);
			parent.Destroy();
			Assert.Equal(UiMediatorState.Destroyed, child.State);
		}

		/// <summary>
		/// Only windows carrying a registered tag are held back, and the gate stays shut until
		/// every key is released. Keys of any type count, so a string and an int lock
		/// independently. Four SetEnable calls give two flips: one when the first key locks and one
		/// when the last key unlocks. Releasing "lock" while 7 still holds leaves Enabled true.
		/// </summary>
		[Fact]
		public void PendingHoldsOnlyTaggedWindowsUntilTheLastKeyClears()
		{
			var pending = new UIPending();
			pending.AddTag("Pendable");
			int flips = 0;
			pending.ChangePendingState.add(() => flips++);
			var tagged = new UIRootData { UniKey = "a", Tags = new List<string> { "window", "Pendable" } };
			var free = new UIRootData { UniKey = "b", Tags = new List<string> { "window" } };

			Assert.False(pending.CannotOpen(tagged));
			pending.SetEnable("lock", true);
			pending.SetEnable(7, true);
			Assert.True(pending.CannotOpen(tagged));
			Assert.False(pending.CannotOpen(free));

			pending.SetEnable("lock", false);
			Assert.True(pending.Enabled);
			pending.SetEnable(7, false);
			Assert.False(pending.CannotOpen(tagged));
			Assert.Equal(2, flips);
		}

		/// <summary>
		/// "hud" is on the higher layer but is not modal, and it is not closed; "new" beats "old"
		/// on OpenIndex. The recorder does not remove closed keys from Opened, so "new" stays in
		/// the proxy. Assert.Single shows that the two later executes close nothing at all.
		/// </summary>
		[Fact]
		public void BackgroundClickClosesTheTopModalWindowWhenItAllows()
		{
			var layers = new GameObject("layers").AddComponent<UILayerManager>();
			var window = new GameObject("window").transform;
			var popup = new GameObject("popup").transform;
			layers.layers.Add(new LayerData { key = "window", obj = window, index = 1 });
			layers.layers.Add(new LayerData { key = "popup", obj = popup, index = 2 });
			var proxy = new UIRootMngProxy();
			var manager = new RecordingRootManager();
			var cmd = new CmdRootUIBackgroudClicked { UIRootManager = manager, Proxy = proxy, UILayerManager = layers };
			// Writes a window straight into Opened, without going through the open command or its
			// pending and conflict checks.
			void open(UIRootData data) { proxy.Opened[data.UniKey] = data; }

			open(new UIRootData { UniKey = "old", Parent = window, OpenIndex = 1 });
			open(new UIRootData { UniKey = "new", Parent = window, OpenIndex = 2 });
			open(new UIRootData { UniKey = "hud", Parent = popup, OpenIndex = 3, IsModal = false });
			cmd.execute();
			Assert.Equal(new[] { "new" }, manager.Closed);

			var top = new UIRootData { UniKey = "top", Parent = popup, OpenIndex = 4, CloseByBackgroundClickInOpenProccess = false };
			open(top);
			// Listing "top" in InOpening as well as in Opened marks it as still opening while
			// CloseByBackgroundClickInOpenProccess is false.
			proxy.InOpening["top"] = top;
			cmd.execute();
			top.CloseByBackgroundClick = false;
			proxy.InOpening.Clear();
			cmd.execute();
			Assert.Single(manager.Closed);
		}

		/// <summary>
		/// While "tutorial" holds the gate, opening "news" initiates nothing: the data goes into
		/// the pending list and into RootDataPools under its key. Releasing that key initiates it
		/// once and empties the list. "news" shares the "center" group with the registered "quest",
		/// and afterwards it is reported as in conflict and not open.
		/// </summary>
		[Fact]
		public void OpenWaitsForPendingThenForItsConflictGroup()
		{
			var proxy = new UIRootMngProxy();
			var quest = new UIRootData { UniKey = "quest", Priority = 10, ConflictGroups = new List<string> { "center" } };
			proxy.ConflictController.Register(quest);
			proxy.ConflictController.Validate();
			var pending = new UIPending();
			pending.AddTag("Pendable");
			var signals = new GuiSignals();
			var cmd = new CmdRootUIOpen { UIPending = pending, UIRootMngProxy = proxy, GuiSignals = signals };
			cmd.Init(new RecordingRootManager());
			var initiated = new List<string>();
			signals.UIRootOpenInitiate.add(d => initiated.Add(d.UniKey));
			var news = new UIRootData { UniKey = "news", Tags = new List<string> { "Pendable" }, ConflictGroups = new List<string> { "center" } };

			pending.SetEnable("tutorial", true);
			cmd.execute(news);
			Assert.Empty(initiated);
			Assert.Contains(news, pending.GetPendingList());
			Assert.Same(news, proxy.RootDataPools["news"]);

			pending.SetEnable("tutorial", false);
			Assert.Equal(new[] { "news" }, initiated);
			Assert.Empty(pending.GetPendingList());
			Assert.True(proxy.IsInConflict("news"));
			Assert.False(proxy.IsDataOpen("news"));
		}
	}
}
