/*
 * Checks network reachability once when started and finishes at once, with an error message when
 * the device reports no network.
 */
using Glib.commands;
using UnityEngine;

namespace Brirerix.preloader
{
	internal class PreloaderTaskInitValidateNetwork : PreloaderTaskBase
	{
		private bool _isDone;
		private string _errorMessage;
		private ProgressPhaseKey _phaseKey = ProgressPhaseKey.FactoryMethod( "ValidateNetwork", null );

		public override void Start( MonoBehaviour coroutineContainer )
		{
			this._isDone = false;
			this._errorMessage = null;
			
			// Unlike the scene step, these logs are written whether or not Settings.USE_LOG is
			// set.
			Debug.Log( "PreloaderTaskInitValidateNetwork.Start " + Time.realtimeSinceStartup );
			
			// Only NotReachable declines, and both carrier data and local area network count as
			// reachable. The check is synchronous, so IsDone is already true when Start returns.
			switch ( Application.internetReachability )
			{
				case NetworkReachability.NotReachable:
					decline();
					break;
				case NetworkReachability.ReachableViaCarrierDataNetwork:
				case NetworkReachability.ReachableViaLocalAreaNetwork:
					accept();
					break;
			}
		}
		
		private void decline()
		{
			this._isDone = true;
			this._errorMessage = "network is not reachable";
		}

		private void accept()
		{
			this._isDone = true;
			this._errorMessage = null;
		}

		public override bool IsDone()
		{
			return this._isDone;
		}

		public override string ErrorMessage()
		{
			return this._errorMessage;
		}

		public override void Complete()
		{
			Debug.Log( "PreloaderTaskInitValidateNetwork.Complete " + Time.realtimeSinceStartup );
		}
		
		public override ProgressPhaseKey PhaseKey()
		{
			return _phaseKey;
		}

		/// <summary>
		/// Code 7 marks a failure of the network check.
		/// </summary>
		public override int CodeError()
		{
			return 7;
		}
	}
}
