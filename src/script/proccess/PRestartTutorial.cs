/*
 * Restarts the tutorial scripts once per key. When auto-stop is enabled and the key is not yet
 * recorded, it records the key and destroys every running script through ProccessCycle. If
 * auto-start is also enabled, it then runs the tutorials again.
 */
using System.Collections;
using Brirerix.gui.controls;
using Brirerix.logSystem;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.script.proccess
{
    public class PRestartTutorial
    {
        [Inject]
        public ScriptProxy ScriptProxy;
        [Inject]
        public core.ProccessCycle ProccessCycle;
        [Inject]
        public ScriptCmds ScriptCmds;

        public PRestartTutorial()
        {
        }

        public IEnumerator Execute(string uniKey)
        {
            // The key is recorded before scripts are destroyed, so later calls with the same key
            // find it recorded and do nothing.
            if (Settings.UseTutorialAutoStop && !ScriptProxy.IsRestarted(uniKey))
            {
                UnityEngine.Debug.Log($"<color=blue>Tutorial restart! {uniKey}</color>");
                ScriptProxy.AddRestarted(uniKey);
                ProccessCycle.DestroyAllScripts();
                if (Settings.UseTutorialAutoStart)
                {
                    ScriptCmds.RunTutorials();
                }
            }
            yield break;
        }
    }
}
