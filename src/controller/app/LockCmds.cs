/*
 * Entry points for locking input and showing the loading view, each delegating to CmdLock or
 * CmdLoadingViewChangeVisible. Lock and ShowLoading can generate a unique key and return it, and
 * that key must be passed to Unlock or HideLoading to release it. The public Lock and Unlock cover
 * both map and UI. LockCmdsMock implements the same interface with no effect and returns key 0.
 */
using Brirerix.utils;

namespace  Brirerix.controller.app
{
	public class LockCmds : ILockCmds
	{
		[Mivotix.Di.Inject]
		public Mivotix.Di.IInjector Injector;

		void Lock(int key, bool lockMap, bool lockUI, bool useLoading)
		{
			if (useLoading)
			{
				// A lock shows its loader with a half-second delay.
				ShowLoading(key, 0.5f);
			}

			Injector.GetInstance<CmdLock>().Init(key, true, lockMap, lockUI).execute();
		}

		void Unlock(int key, bool lockMap, bool lockUI, bool useLoading)
		{
			if (useLoading)
			{
				HideLoading(key);
			}

			Injector.GetInstance<CmdLock>().Init(key, false, lockMap, lockUI).execute();
		}

		public void ShowLoading(int key, float delay = 0.5f)
		{
			Injector.GetInstance<CmdLoadingViewChangeVisible>().Init(key, true, delay).Execute();
		}
		public int ShowLoading(float delay = 0.5f)
		{
			int key = UniqueId.NewId;
			ShowLoading(key, delay);

			return key;
		}
		public void HideLoading(int key)
		{
			Injector.GetInstance<CmdLoadingViewChangeVisible>().Init(key, false).Execute();
		}

		public void Lock(int key, bool useLoading = true)
		{
			Lock(key, true, true, useLoading);
		}
		public int Lock()
		{
			int key = UniqueId.NewId;
			Lock(key, true);
			return key;
		}
		public void Unlock(int key, bool useLoading = true)
		{
			Unlock(key, true, true, useLoading);
		}
	}

	public class LockCmdsMock : ILockCmds
	{
		public void ShowLoading(int key, float delay = 0.5f) {}
		public int ShowLoading(float delay = 0.5f) { return 0; }
		public void HideLoading(int key) {}
		public void Lock(int key, bool useLoading = true) {}
		public int Lock() { return 0; }
		public void Unlock(int key, bool useLoading = true) {}
	}
}
