/*
 * Sends a payment statistics record for each PaymentTransactionStateChanged signal, built by
 * StatDataFactory from the payment uid and state key. Init must come before Start, and Start and
 * Stop toggle the subscription under a flag so that repeated calls do nothing.
 */
using Brirerix.controller.pay;
using Brirerix.statistic.core;
using Brirerix.statistic.implementation;

namespace Brirerix.statistic.service
{
	public class StatisticPayment
	{
		private PaySignals _paymentSignals;

		private IStatCmds _statCmds;

		private StatDataFactory _statDataFactory;

		private bool _isStarted;

		public StatisticPayment()
		{
		}

		public void Init(PaySignals paymentSignals, IStatCmds statCmds, StatDataFactory statDataFactory) {
			this._statDataFactory = statDataFactory;
			this._statCmds = statCmds;
			this._paymentSignals = paymentSignals;
		}

		public void Start() {
			if ((this._isStarted)) {
				return;
			}
			this._isStarted = true;
			this._paymentSignals.PaymentTransactionStateChanged.add(onTransactionStateChanged);
		}

		/// <summary>
		/// Every state change is forwarded, with no deduplication; StatCmds decides whether
		/// statistics are enabled.
		/// </summary>
		private void onTransactionStateChanged(int paymentUid, int stateKey) {
			this._statCmds.SendPaymentInfo(this._statDataFactory.CreatePaymentInfo(paymentUid, stateKey));
		}

		public void Stop() {
			if ((!this._isStarted)) {
				return;
			}
			this._isStarted = false;
			this._paymentSignals.PaymentTransactionStateChanged.remove(onTransactionStateChanged);
		}
	}
}
