using Glib.utils.commands;
using Brirerix.model.account;
using Brirerix.userData;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.user
{
    /// <summary>
    /// Restores the social-link state saved in PlayerPrefs for platform type 20.
    /// </summary>
    public class ComUserGetLinkStatus : ICommand
    {
        public void execute()
        {
            GetStatus(20);
        }

        private void GetStatus(int platformType)
        {

            string id = null;
            Pid pid = null;
            // Keys follow the pattern "link.<type>" for the id and "link.<type>.v" for the state.
            // Example: "link.20" and "link.20.v".
            string k = "link." + platformType;
            string vk = k + ".v";
            if (PlayerPrefs.HasKey(k))
            {
                id = PlayerPrefs.GetString(k);
                pid = Pid.factoryMethod(platformType, id);
            }

            // The state is applied only if saved. A stored 1 means Accepted and any other value
            // means Declined. The pid is null when no id was stored.
            if (PlayerPrefs.HasKey(vk))
            {
                UserProxy.SetLink(platformType, pid,
                    PlayerPrefs.GetInt(vk) == 1 ? PlatformLink.States.Accepted : PlatformLink.States.Declined);
            }
        }

        [Inject]
        public UserProxy UserProxy;
    }
}
