/*
 * Shows or hides the lock loader window for one key. Keys are registered with LockProxy, and the
 * window changes only when the proxy's overall loading flag flips, so several keys can share one
 * loader. Opening waits out the delay on per-frame updates; the wait is skipped when the delay is
 * zero or AppSignals is missing.
 */
using Brirerix.app;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using UnityEngine;

namespace Brirerix.controller.app
{
	public class CmdLoadingViewChangeVisible
	{
		[Mivotix.Di.Inject]
		public LockProxy LockProxy;

		[Mivotix.Di.Inject]
		public IUIRootManager UIRootManager;

		[Mivotix.Di.Inject]
		public UIDataUtils UIDataUtils;

		[Mivotix.Di.Inject]
		public AppSignals AppSignals;

		int _key;
		bool _visible;
		float _delay;

		float _timestamp;
		bool _isOpened;

		public CmdLoadingViewChangeVisible Init(int key, bool visible, float delay = 1.0f)
		{
			_key = key;
			_visible = visible;
			// Negative delays are clamped to zero, which opens the loader at once.
			_delay = delay > 0.0f ? delay : 0.0f;
			return this;
		}

		public void Execute()
		{
			bool prev = LockProxy.IsLoadingUsed;
			if (_visible)
			{
				LockProxy.UseLoading(_key);
			}
			else
			{
				LockProxy.RemoveLoading(_key);
			}

			bool now = LockProxy.IsLoadingUsed;
			if (now != prev)
			{
				if (now)
				{
					OpenUI();
				}
				else
				{
					CloseUI();
				}
			}
		}

		void CloseUI()
		{
			if (!_isOpened)
			{
				// already closed
				return;
			}

			_isOpened = false;
			AppSignals.Update.remove(OnUpdate);

			UIRootManager.Close("LockLoader");
		}

		void OpenUI()
		{
			if (_isOpened)
			{
				// already opened
				return;
			}

			_isOpened = true;

			if (AppSignals == null
			    || _delay <= 0.0f)
			{
				OpenUIComplete();
			}
			else
			{
				_timestamp = Time.realtimeSinceStartup;
				AppSignals.Update.add(OnUpdate);
			}
		}

		void OnUpdate()
		{
			// Real time since startup is used, so Time.timeScale does not stretch the delay.
			if (Time.realtimeSinceStartup - _timestamp < _delay)
			{
				return;
			}

			AppSignals.Update.remove(OnUpdate);
			OpenUIComplete();
		}

		void OpenUIComplete()
		{
			// Guards the case where CloseUI ran while the delay was still counting.
			if (!_isOpened)
			{
				// was closed during waiting
				return;
			}

			UIRootManager.Open(UIDataUtils.LockLoader());
		}
	}
}
