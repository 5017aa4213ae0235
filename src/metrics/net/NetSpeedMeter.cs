/*
 * Measures round-trip time on the socket named "main". init builds a PingController on that socket
 * and feeds each measured time into a PingStatProxy. Channel open and close events for "main" make
 * MeterBase recheck whether the socket is connected, which starts or stops pinging. Ping reports
 * the proxy's average.
 */
using Brirerix.app;
using Brirerix.net;
using Mivotix.Di;
using UnityEngine;
using org.osflash.signals;
using Brirerix.utils;

namespace Brirerix.metrics.net
{
	public class NetSpeedMeter : MeterBase
	{
		[Inject]
		public NetSignals NetSignals;

		[Inject]
		public Brirerix.net.sock.NetControl NetControl;

		[Inject]
		public IGlobalTimer Timer;


		global::Glib.socket.SocketController _socket;

		PingController _controller;
		PingStatProxy _proxy;

		protected override void init ()
		{
			// This must happen in init, which runs before the first updateState, because isAvaible
			// reads _socket.
			_socket = NetControl.GetSocket ("main").SocketClient;

			_proxy = new PingStatProxy();

			_controller = new PingController ();
			_controller.Socket = _socket;
			_controller.Timer = Timer;
			_controller.Sgn.add (getInfo);

			NetSignals.CHANNEL_OPENED.add (channelOpened);
			NetSignals.CHANNEL_CLOSED.add (channelClosed);
		}

		public int Ping
		{
			get {
				// Returns -1 before init has created the proxy. After that it returns the proxy's
				// average, which is 0 while there are no positive samples.
				return _proxy?.Ping ?? (-1);
			}
		}

		void getInfo(int timeMs)
		{
			_proxy.AddTime (timeMs);
		}

		#region private

		void channelClosed(string thread, string message)
		{
			// Only "main" matters, since isAvaible checks only that socket's connection.
			if (thread == "main") {
				updateState ();
			}
		}

		void channelOpened(string thread)
		{
			if (thread == "main") {
				updateState ();
			}
		}

		#endregion

		#region implemented abstract members of MeterBase

		protected override bool isAvaible()
		{
			// The meter works only while the main socket exists and reports itself connected.
			return _socket != null && _socket.Connected;
		}

		protected override void stopCount()
		{
			_controller?.Stop ();
		}

		protected override void startCount()
		{
			_controller?.Start ();
		}

		protected override void destroy()
		{
			// Nulling the controller turns any later startCount or stopCount into a no-op through
			// the ?. operator.
			if (_controller != null) {
				_controller.Destroy ();
				_controller = null;
			}

			NetSignals.CHANNEL_OPENED.remove (channelOpened);
			NetSignals.CHANNEL_CLOSED.remove (channelClosed);
		}

		#endregion
	}
}
