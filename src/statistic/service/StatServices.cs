/*
 * Composes the statistics handlers for payments, log forwarding and general app events, passing
 * each one the dependencies it needs from injected fields. Init wires and starts all three
 * handlers, and Destroy stops them again.
 */
using Brirerix.comps;
using Brirerix.logSystem;
using Brirerix.logSystem.data;
using Brirerix.net;
using Brirerix.statistic.core;
using Brirerix.statistic.implementation;
using Mivotix.Di;
using Brirerix.controller;
using Brirerix.controller.pay;
using Brirerix.app;
using Brirerix.script;

namespace Brirerix.statistic.service
{
	public class StatServices
	{
		/// <summary>
		/// All injected fields must be populated before Init, since Init hands them to the
		/// handlers.
		/// </summary>
		[Inject]
		public AppSignals AppSignals;

		[Inject]
		public AppProxy AppProxy;

		[Inject]
		public IStatCmds StatCmds;

		[Inject]
		public StatDataFactory StatDataFactory;

		[Inject]
		public LogSignals LogSignals;

		[Inject]
		public LogProxy LogProxy;

		[Inject]
		public IServerTime TimeProvider;

		[Inject]
		public SignalMng SignalMng;

		[Inject]
		public StatProxy StatProxy;

		[Inject]
		public PaySignals PaySignals;

		[Inject]
		public ScriptProxy ScriptProxy;

		[Inject]
		public ScriptSignals ScriptSignals;

		[Inject]
		public CalculateProccesDurationService DurationService;

		/// <summary>
		/// The handlers are created together with this object, so Init only configures and starts
		/// them.
		/// </summary>
		private ServiceSendLogToStat _serviceSendLogs = new ServiceSendLogToStat();

		private StatisticController _serviceStats = new StatisticController();

		private StatisticPayment _paymentStatHandler = new StatisticPayment();

		public StatServices()
		{
		}

		/// <summary>
		/// Each handler is initialized before it is started, because Start relies on the signals
		/// and commands given to Init.
		/// </summary>
		public void Init() {
			this._paymentStatHandler.Init(this.PaySignals, this.StatCmds, this.StatDataFactory);
			this._paymentStatHandler.Start();
			this._serviceSendLogs.Init(this.LogSignals, this.LogProxy, this.StatCmds, this.TimeProvider);
			this._serviceSendLogs.Start();
			this._serviceStats.Init(this.DurationService, this.AppSignals, this.StatCmds, this.SignalMng, this.StatDataFactory, this.AppProxy, this.StatProxy, this.PaySignals, this.ScriptProxy, this.ScriptSignals);
			this._serviceStats.Start();
		}

		public void Destroy() {
			this._serviceSendLogs.Stop();
			this._serviceStats.Stop();
			this._paymentStatHandler.Stop();
		}
	}
}
