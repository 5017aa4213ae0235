/*
 * Command that, when executed, closes the network connection by calling Close on the injected
 * NetControl.
 */
using Brirerix.net.bridge;
using Brirerix.net.sock;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine;
using Glib.utils.commands;

namespace Brirerix.net
{
    public class CmdNetCloseChannel : ICommand
    {
        [Inject] public NetControl NetControl;
        public void execute()
        {
            NetControl.Close(); 
        }
    }
}
