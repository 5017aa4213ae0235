/*
 * Checks the library pieces one at a time, each test building its own objects so no state carries
 * between them. The tests cover listener order and removal in signals and promises, a command
 * sequence advanced by hand, attribute getters reached through the config parsers, injector
 * mapping and field filling, grid path finding, and the start and stop hooks of behaviours.
 * StepCom and CountingBehavior only record when the library calls into them, so the assertions can
 * check both order and counts.
 */
using System.Collections.Generic;
using System.Xml;
using Brirerix.confs.parsers;
using Brirerix.items;
using Brirerix.net;
using Brirerix.rl;
using Brirerix.Glib.utils.commands;
using Brirerix.locations.cellCheckers;
using Brirerix.model.proxy.sound;
using Brirerix.net.sock;
using Brirerix.sound;
using Glib.behavior;
using Glib.mapGrid;
using Glib.pathFinder;
using Glib.social.api.info;
using Glib.xml;
using Mivotix.Di;
using org.osflash.signals;
using Xunit;

namespace Brirerix.Tests
{
	// Signals and promises, config XML, the injector, the path finder and behaviours: the library
	// rules the start path (A1-A3), the modules and object movement rest on.
	public class LibsTests
	{
		/// <summary>
		/// A command whose execute only logs its name and which completes only when the test calls
		/// Finish, so the test decides when the sequence may move on.
		/// </summary>
		private class StepCom : AsyncCom
		{
			public readonly List<string> Log;
			public readonly string Name;
			public StepCom(List<string> log, string name) { Log = log; Name = name; }
			/// <summary>
			/// Finish calls complete directly, so the test can also call it late, after the
			/// sequence has finished, and check that the repeat is not counted.
			/// </summary>
			public void Finish() => complete();
			protected override void execute() => Log.Add(Name);
			protected override void reset() { }
		}

		[Fact]
		public void SignalsKeepOrderDropOnceListenersAndSkipListenersRemovedMidDispatch()
		{
			var log = new List<string>();
			var signal = new Signal<int>();
			System.Action<int> late = v => log.Add("late" + v);
			// This listener removes late during the first dispatch, before late's turn comes, so
			// late never runs at all.
			signal.add(v => { log.Add("first" + v); signal.remove(late); });
			signal.addOnce(v => log.Add("once" + v));
			signal.add(late);
			signal.dispatch(1);
			signal.dispatch(2);
			// Dispatch 1 logs first1 and once1 and skips late, which is already removed; dispatch
			// 2 logs only first2, because the once listener was dropped.
			Assert.Equal(new[] { "first1", "once1", "first2" }, log);

			var keyed = new DictionarySignal<string, int>();
			// The keyed once listener fires only for key "a" and only once, and it logs after the
			// unkeyed listener that was added later; dispatches 4 and 5 reach only the unkeyed
			// listener.
			keyed.addOnce(v => log.Add("key" + v), "a");
			keyed.add(v => log.Add("any" + v));
			log.Clear();
			keyed.dispatch("a", 3);
			keyed.dispatch("a", 4);
			keyed.dispatch("b", 5);
			Assert.Equal(new[] { "any3", "key3", "any4", "any5" }, log);
		}

		[Fact]
		public void SequenceRunsCommandsInTurnAndCompletesOnce()
		{
			var log = new List<string>();
			var a = new StepCom(log, "a");
			var b = new StepCom(log, "b");
			var seq = new AsyncComSeq<IAsyncCom>();
			seq.Add(a);
			seq.Add(b);
			int done = 0;
			seq.OnComplete.add(c => done++);

			// Execute starts only the first command; b is started from inside a.Finish.
			seq.Execute();
			Assert.Equal(new[] { "a" }, log);
			a.Finish();
			Assert.Equal(new[] { "a", "b" }, log);
			b.Finish();
			// A second completion of a, after b has completed, must not raise OnComplete again, so
			// done stays 1.
			a.Finish();
			Assert.True(seq.IsDone());
			Assert.Equal(1, done);
		}

		[Fact]
		public void PromiseDispatchedBeforeListenerStillAnswersIt()
		{
			int balance = 0;
			// The listener is added after getBalance has returned and still receives -1, so a
			// promise passes on a value that was dispatched before the listener existed.
			new UserInfoLoader().getBalance().addOnce(v => balance = v);
			Assert.Equal(-1, balance);

			var promise = new Promise<string>();
			var got = new List<string>();
			promise.addOnce(got.Add);
			promise.dispatch("x");
			promise.dispatch("y");
			// The first once listener takes "x" and is dropped; "y" is dispatched with no
			// listener, yet the listener added afterwards receives it, the last value dispatched.
			promise.addOnce(got.Add);
			Assert.Equal(new[] { "x", "y" }, got);
		}

		/// <summary>
		/// Wraps the root element of the text; XmlDocument.LoadXml throws on text that is not well
		/// formed.
		/// </summary>
		private static XML Xml(string text)
		{
			var document = new XmlDocument();
			document.LoadXml(text);
			return new XML(document.DocumentElement);
		}

		[Fact]
		public void XmlGettersGiveDefaultsForAbsentOrBadValues()
		{
			var injector = new Injector(false);
			// SoundProxy is a singleton, so the instance the parser fills is the same one the
			// assertions read from GetInstance.
			injector.Map(typeof(SoundProxy)).setSingleton();
			var parser = injector.InstantiateUnmapped<ParserSound>();
			parser.parse(Xml("<x><item id='a' volume='0.5' type='ui' ignore_duplicate='1'/>"
				+ "<item id='b'/><item id='c' volume='loud' type='music'/></x>"), "sounds");

			var sounds = injector.GetInstance<SoundProxy>().Sounds;
			// Item a sets every attribute; b sets none and gets volume 1, type Sound and no
			// ignore-duplicate; c's volume "loud" cannot be parsed and gives 0, not the default of
			// 1.
			Assert.Equal(0.5f, sounds["a"].Volume);
			Assert.Equal(AudioTypes.UiSound, sounds["a"].Types);
			Assert.True(sounds["a"].IgnoreDuplicate);
			Assert.Equal(1f, sounds["b"].Volume);
			Assert.Equal(AudioTypes.Sound, sounds["b"].Types);
			Assert.False(sounds["b"].IgnoreDuplicate);
			Assert.Equal(0f, sounds["c"].Volume);

			var net = new NetInfo();
			// With no servers child, parse leaves Servers null rather than empty.
			net.parse(Xml("<x/>"), "servers");
			Assert.Null(net.Servers);
			var config = Xml("<x><servers address='h1,h2' port='80'/></x>");
			net.parse(config, "servers");
			Assert.Equal(new[] { "h1", "h2" }, net.Servers);
			// An absent child gives null from GetChild but an empty collection from GetChildren; a
			// missing int-list attribute gives an empty list, not null.
			Assert.Null(config.GetChild("absent"));
			Assert.Empty(config.GetChildren("absent"));
			Assert.Equal(80, config.GetChild("servers").GetAttributeInt("port"));
			Assert.Equal(7, config.GetChild("servers").GetAttributeInt("missing", 7));
			Assert.Equal(new List<int>(), config.GetChild("servers").GetAttributeIntList("missing"));
		}

		public class Service { }

		public class Client
		{
			/// <summary>
			/// All three fields are filled on build: Service from its mapping, Injector with the
			/// injector itself, and Name from the string value mapped below.
			/// </summary>
			[Inject] public Service Service;
			[Inject] public IInjector Injector;
			[Inject] public string Name;
		}

		/// <summary>
		/// Shared is mapped with a plain Map, yet the Singleton attribute alone makes GetInstance
		/// return one instance.
		/// </summary>
		[Singleton]
		public class Shared { }

		[Fact]
		public void InjectorSharesSingletonsBuildsOthersAnewAndFillsInjectFields()
		{
			var injector = new Injector(false);
			injector.Map(typeof(Service)).setSingleton();
			injector.Map(typeof(Client));
			injector.Map(typeof(Shared));
			injector.MapValue(typeof(string), "name");

			var first = injector.GetInstance<Client>();
			var second = injector.GetInstance<Client>();
			// Client has no setSingleton, so each GetInstance builds a new one, while both copies
			// share the one Service.
			Assert.NotSame(first, second);
			Assert.Same(first.Service, second.Service);
			Assert.Same(injector, first.Injector);
			Assert.Equal("name", first.Name);
			Assert.Same(injector.GetInstance<Shared>(), injector.GetInstance<Shared>());
			// A type with no mapping gives null instead of being built.
			Assert.Null(injector.GetInstance<List<int>>());

			var made = new Client();
			// InjectInto fills an object built outside the injector; InstantiateUnmapped builds a
			// fresh Client even though Client is mapped.
			injector.InjectInto(made);
			Assert.Same(first.Service, made.Service);
			Assert.NotSame(made, injector.InstantiateUnmapped<Client>());
		}

		[Fact]
		public void AppConfigMapsInterfacesToSharedImplementationsAndUnmarkedTypesAnew()
		{
			var injector = new Injector(false);
			// configure registers the app's mappings on this injector. IServerTime resolves to one
			// shared ServerTime, and ItemPointDecorator is built anew each time but gets the same
			// item_info_provider.
			injector.InstantiateUnmapped<AppConfig>().configure();

			var time = injector.GetInstance<IServerTime>();
			Assert.IsType<ServerTime>(time);
			Assert.Same(time, injector.GetInstance<IServerTime>());
			var first = injector.GetInstance<ItemPointDecorator>();
			var second = injector.GetInstance<ItemPointDecorator>();
			Assert.NotSame(first, second);
			Assert.NotNull(first.item_info_provider);
			Assert.Same(first.item_info_provider, second.item_info_provider);
		}

		[Fact]
		public void PathFinderGoesAroundAWallAndGivesEmptyPathWhenCutOff()
		{
			var grid = new SquareGrid(16);
			grid.SetBounds(0, 0, 8, 8);
			// The wall is column 3, rows 0 to 5, on an 8 by 8 grid. The only way across is row 6
			// or 7, so the shortest route takes 6 steps across, 6 up and 6 down: 18 steps, 19
			// points counting both ends.
			grid.RegisterRect(3, 0, 1, 6, 0, 1);
			var finder = new AStarPathFinder { pathNodeProvider = grid.PathNodeProvider };
			var walk = new CellChecker_Walk { grid = grid };

			IPath path = finder.findPath(0, 0, 6, 0, walk, new Path());
			Assert.Equal(19, path.Length);
			Assert.Equal(new IntPoint(0, 0), path.GetPoint(0));
			Assert.Equal(new IntPoint(6, 0), path.GetPoint(18));
			for (int i = 1; i < path.Length; i++)
			{
				var p = path.GetPoint(i);
				var q = path.GetPoint(i - 1);
				// Every pair of neighbouring points differs by exactly one in x or y, so there are
				// no diagonals or jumps, and every point must pass the walk checker.
				Assert.Equal(1, System.Math.Abs(p.X - q.X) + System.Math.Abs(p.Y - q.Y));
				Assert.True(walk.checkPathPoint(p.X, p.Y));
			}

			// This adds column 3, rows 6 and 7, closing the column across the whole grid, so no
			// route exists and findPath returns an empty path.
			grid.RegisterRect(3, 6, 1, 2, 0, 1);
			Assert.True(finder.findPath(0, 0, 6, 0, walk, new Path()).IsEmpty);
		}

		/// <summary>
		/// Counts the start and stop hook calls so the tests can check how many times each runs.
		/// </summary>
		private class CountingBehavior : Behavior
		{
			public int Starts, Stops;
			protected override void _start() => Starts++;
			protected override void _stop() => Stops++;
		}

		[Fact]
		public void BehaviorRunsStartAndStopOnceEachWhateverItsEnabledFlags()
		{
			var target = new CountingBehavior();
			target.init();
			target.play();
			// Disabling and then stopping a playing behaviour runs _stop once in total, not once
			// for each call.
			target.setEnabled(false);
			target.stop();
			Assert.Equal((1, 1), (target.Starts, target.Stops));

			var injector = new Injector(false);
			var flags = new B_EnabledBehaviors();
			injector.InjectInto(flags);
			target = new CountingBehavior();
			flags.addEnabledBehavior(target);
			flags.init();
			target.init();
			target.play();
			flags.play();
			// Stopping the flags group leaves the target running (Stops 0); only after the
			// target's own flag is turned off does the group's next play stop it.
			flags.stop();
			Assert.Equal((1, 0), (target.Starts, target.Stops));
			target.setEnabled(false);
			flags.play();
			Assert.Equal((1, 1), (target.Starts, target.Stops));
		}

		[Fact]
		public void StateMachineInitializesStateBehavioursAddedBeforeOrAfterItsInitOnce()
		{
			// early is added before init and the rest after it; shared is registered under two
			// states, and ready was initialised before it was added.
			var machine = new B_StateMachine();
			new Injector(false).InjectInto(machine);
			var early = new CountingBehavior();
			machine.addState("e", early);
			machine.init();
			var shared = new CountingBehavior();
			var ready = new CountingBehavior();
			ready.init();
			machine.addState("a", shared);
			machine.addState("b", shared);
			machine.addState("c", ready);
			machine.play();
			machine.setMachineState("c");
			machine.setMachineState("b");
			machine.setMachineState("e");
			// Trace: "c" starts ready, "b" stops ready and starts shared, "e" stops shared and
			// starts early; each behaviour starts once whichever way it was added.
			Assert.Equal((1, 0), (early.Starts, early.Stops));
			Assert.Equal((1, 1), (ready.Starts, ready.Stops));
			Assert.Equal((1, 1), (shared.Starts, shared.Stops));
		}
	}
}
