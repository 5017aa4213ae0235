using System.Collections.Generic;
using Brirerix.controller.timers;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;
using Brirerix.net;
using Brirerix.utils;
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
			proxy.TimerModels[1] = new TimerModel { Uid = 1, IsStarted = true, Timestamp = now, Time = 60 };
			proxy.TimerModels[2] = new TimerModel { Uid = 2, IsStarted = true, Timestamp = now - 61, Time = 60 };
			var completed = new List<int>();
			signals.TimerCompleted.add(completed.Add);

			service.Activate();
			tick.onTick.dispatch();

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
			var slot = new TimeProps<string, int> { LeftSeconds = 2, V1 = "craft", V2 = 3, Callback = (c, i) => calls.Add(c + i) };
			var removed = new TimeProps { LeftSeconds = 1, Callback = () => calls.Add("removed") };
			control.Add(slot);
			control.Add(removed);
			control.Remove(removed);

			tick.onTick.dispatch();
			Assert.Empty(calls);
			tick.onTick.dispatch();
			tick.onTick.dispatch();

			Assert.Equal(new[] { "craft3" }, calls);
		}
	}
}
