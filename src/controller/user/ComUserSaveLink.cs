/*
 * Mirrors one platform link from UserProxy into PlayerPrefs. For platformType 3 the keys are
 * "link.3" for the id and "link.3.v" for the state integer. A missing or Undefined link deletes
 * both keys. Otherwise the state is always written, and the id key is written or deleted depending
 * on whether the link has a Pid.
 */
using Brirerix.model.account;
using Glib.utils.commands;
using Brirerix.net.sock;
using Mivotix.Di;

using Brirerix.userData;

using UnityEngine;

namespace Brirerix.controller.user
{
    public class ComUserSaveLink : ICommand
    {
        [Inject] public UserProxy UserProxy;

        public int _platformType;

        public ComUserSaveLink()
        {
        }

        public ComUserSaveLink Init(int platformType)
        {
            _platformType = platformType;
            return this;
        }

        public void execute()
        {
            string pidKey = "link." + _platformType;
            string statusKey = pidKey + ".v";

            PlatformLink link = this.UserProxy.GetLink(_platformType);
            if (link == null || link.State == PlatformLink.States.Undefined)
            {
                if (PlayerPrefs.HasKey(pidKey))
                {
                    PlayerPrefs.DeleteKey(pidKey);
                }
                if (PlayerPrefs.HasKey(statusKey))
                {
                    PlayerPrefs.DeleteKey(statusKey);
                }
            }
            else
            {
                if (link.Pid == null)
                {
                    if (PlayerPrefs.HasKey(pidKey))
                    {
                        PlayerPrefs.DeleteKey(pidKey);
                    }
                }
                else
                {
                    // The value written is link.Uid, while link.Pid only decides whether the key
                    // is kept or removed.
                    PlayerPrefs.SetString(pidKey, link.Uid);
                }

                PlayerPrefs.SetInt(statusKey, link.StateInt);
            }
        }
    }
}
