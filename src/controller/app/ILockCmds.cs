/*
 * Shows and hides loading, and locks and unlocks, by an int key; the keyless ShowLoading and Lock
 * return one.
 */
namespace  Brirerix.controller.app
{
	public interface ILockCmds
	{
		void ShowLoading(int key, float delay = 0.5f);
		int ShowLoading(float delay = 0.5f);
		void HideLoading(int key);
		void Lock(int key, bool useLoading = true);
		int Lock();
		void Unlock(int key, bool useLoading = true);
	}
}
