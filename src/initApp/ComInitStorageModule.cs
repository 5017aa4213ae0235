/*
 * Fetches stored levels keyed by storage model from the server and writes each one into the
 * matching model before completing. For example, a reply of {3: 2} sets model 3's level to 2.
 */
using Glib.commands;
using Brirerix.modules.storage.model;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using System.Collections.Generic;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class ComInitStorageModule : ProgressCommand
    {
        [Inject]
        public INetBridge_Utils srv;
        [Inject]
        public StorageProxy StorageProxy;

        public ComInitStorageModule()
        {
        }

        public override void execute()
        {
            base.execute();
            srv.StorageInit().addOnce(onStorageInited);
        }

        private void onStorageInited(Dictionary<int, int> progress)
        {
            // A null or empty map skips the loop but still completes, so the init chain continues.
            if (progress != null && progress.Count > 0)
            {
                foreach (int key in progress.Keys)
                {
                    StorageProxy.GetModel(key).level = progress[key];
                }
            }
            _execute_complete();
        }
    }
}
