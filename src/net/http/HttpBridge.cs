/*
 * Factory for HTTP requests: it builds a server-list request and wires in the URL, the app's
 * coroutine container and the log commands. The returned request has not been sent; the caller
 * subscribes to it and calls Send.
 */
using System;
using Brirerix;
using Brirerix.Glib.utils;
using Brirerix.Glib.web;
using Brirerix.utils;
using JetBrains.Annotations;
using org.osflash.signals;
using SimpleJSON;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Networking;
using Debug = Brirerix.utils.Debug;

namespace Brirerix.net.http
{
    public class HttpBridge : IHttpBridge
    {
       
        [Inject]
        public AppContext AppContext;

        [Inject]
        public Brirerix.logSystem.commands.ILogCommands LogCommands;

        public HTTPRequestGetServers GetServers(string url, string major, string minor, string revision, string build, string branch)
        {
            HTTPRequestGetServers message = new HTTPRequestGetServers(major, minor, revision, build, branch);
            configure(message, url);
            return message;
        }

        /// <summary>
        /// Sets the fields that HTTPRequestBase reads on the coroutine path of Send and when it
        /// logs a parse failure.
        /// </summary>
        private void configure(HTTPRequestBase request, string url)
        {
            request.Url = url;
            request.CoroutineContainer  =AppContext.CoroutineContainer;
            request.LogCommands = LogCommands;
        }
    }
}
