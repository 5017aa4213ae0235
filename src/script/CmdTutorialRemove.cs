/*
 * Removes one tutorial by key. Init stores the key and returns the command for chaining. Execute
 * ignores unknown keys; otherwise it removes the entry from ScriptProxy, destroys the tutorial and
 * announces the key on TutorialRemoved.
 */
using Glib.utils;
using Brirerix.app;
using Mivotix.Di;

namespace Brirerix.script
{
    public class CmdTutorialRemove
    {
        [Inject]
        public ScriptProxy ScriptProxy;
        [Inject]
        public ScriptSignals ScriptSignals;

        private string _key;

        public CmdTutorialRemove()
        {

        }

        public CmdTutorialRemove Init(string key)
        {
            _key = key;
            return this;
        }

        public void Execute()
        {
            var tut = ScriptProxy.Tutorials.Get(_key);
            if (tut == null) return;
            ScriptProxy.Tutorials.Remove(_key);
            tut.Destroy();
            ScriptSignals.TutorialRemoved.dispatch(_key);
        }
    }
}
