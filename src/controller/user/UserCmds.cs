/*
 * Entry point for link commands. Each call resolves a fresh command from the injector, initializes
 * it and runs it synchronously. Accept, decline and remove all go through ComUserSetLinkStatus
 * with different states, and on success that command calls back into SaveLink.
 */
using Brirerix.model.account;
using Brirerix.Glib.utils.commands;
using Brirerix.net.sock;
using Mivotix.Di;

namespace Brirerix.controller.user
{
    public class UserCmds : IUserCmds
    {
        [Inject] public IInjector Injector;

        public void AcceptLink(int platformType, string uid)
        {
            this.Injector.GetInstance<ComUserSetLinkStatus>().Init(platformType, uid, PlatformLink.States.Accepted).execute();
        }

        public void DeclineLink(int platformType)
        {
            this.Injector.GetInstance<ComUserSetLinkStatus>().Init(platformType, null, PlatformLink.States.Declined).execute();
        }

        public void RemoveLink(int platformType)
        {
            // Undefined is the state that ComUserSaveLink treats as removal, deleting both stored
            // keys.
            this.Injector.GetInstance<ComUserSetLinkStatus>().Init(platformType, null, PlatformLink.States.Undefined).execute();
        }

        public void GetLinkStatus()
        {
            this.Injector.GetInstance<ComUserGetLinkStatus>().execute();
        }

        public void SaveLink(int platformType)
        {
            this.Injector.GetInstance<ComUserSaveLink>().Init(platformType).execute();
        }
    }
}
