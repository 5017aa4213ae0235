/*
 * Asks the HTTP endpoint where to connect, sending the client's version parts and branch, and gets
 * back a status code with server address data. A reply is read in handleComplete and pushed
 * through Complete. A failure goes through ErrorSignal before the base error handling. Both
 * outcomes end in Destroy, which also drops these two promises.
 */
using UnityEngine;
using System;
using JetBrains.Annotations;
using Object = System.Object;

namespace Brirerix.net.http
{
    using org.osflash.signals.events;
    using org.osflash.signals;

    public class HTTPRequestGetServers : HTTPRequestBase
    {

        /// <summary>
        /// Status codes compared with the reply's "status" field. Error is also the default when
        /// that field is missing or unreadable, and it is the starting port value.
        /// </summary>
        public const int Error = 0;
        public const int Normal = 1;
        public const int NeedUpdate = 2;

        public Promise<HTTPRequestGetServers, int, string, int, string[]> Complete = new Promise<HTTPRequestGetServers, int, string, int, string[]>();
        public Promise<HTTPRequestGetServers, string> ErrorSignal = new Promise<HTTPRequestGetServers, string>();

        /// <summary>
        /// Each part goes through SetString, so a null or empty version part or branch throws here.
        /// </summary>
        public HTTPRequestGetServers(string major, string minor, string revision, string build, string branch) : base(HttpTypes.GetServers)
        {
            SetString("major", major);
            SetString("minor", minor);
            SetString("revision", revision);
            SetString("build", build);
            SetString("branch", branch);
        }

        public override void Destroy()
        {
            if (Complete != null)
            {
                Complete.removeAll();
                Complete = null;
            }

            if (ErrorSignal != null)
            {
                ErrorSignal.removeAll();
                ErrorSignal = null;
            }
            
            base.Destroy();
        }

        protected override void error(string errorMessage)
        {
            // ErrorSignal fires before base.error, because base.error ends in Destroy, which
            // clears and nulls ErrorSignal.
            ErrorSignal.dispatch(this, getErrorMessage(errorMessage));
            base.error(errorMessage);
        }

        protected override void handleComplete()
        {
            base.handleComplete();
            int resultStatus = GetInt("status", Error);
            string ip = null;
            int port = Error;
            string[] ipArray = null;

            // Address fields are read only for Normal; any other status dispatches a null ip, port
            // 0 and a null ipArray. Example: a servers value of "a,b" gives a two-element array.
            if (resultStatus == Normal)
            {
                ip = GetString("ip");
                port = GetInt("port");
                string serversString = GetString("servers");
                if (!string.IsNullOrEmpty(serversString))
                {
                    ipArray = serversString.Split(new char[] {','});
                }
            }

            Complete.dispatch(this, resultStatus, ip, port, ipArray);
        }
    }
}
