/*
 * Front end for the storage counter feature. StartService fetches the StorageCounterService from
 * the injector and activates it. ShowCounter returns the key of the window it opens, and
 * CloseCounter closes a window by that key.
 */
using Mivotix.Di;

namespace Brirerix.controller.storageCounter
{
    public class StorageCounterCmds
    {
        [Inject]
        public IInjector Injector;

        public void StartService()
        {
            StorageCounterService service = Injector.GetInstance<StorageCounterService>();
            service.Activate();
        }

        public string ShowCounter(int aSlotNumber, int aStorageId)
        {
            CmdShowStorageCounterWindow cmd = (CmdShowStorageCounterWindow)Injector.GetInstance<CmdShowStorageCounterWindow>().Init(aSlotNumber, aStorageId);
            return cmd.execute();
        }

        public void CloseCounter(string aWinCounterId)
        {
            Injector.GetInstance<CmdCloseStorageCounterWindow>().Init(aWinCounterId).execute();
        }
    }
}
