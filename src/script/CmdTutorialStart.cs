using Glib.gom;
using Glib.utils;
using Brirerix.Glib.script;
using Brirerix.gui.containers;
using Brirerix.model.provider;
using Brirerix.model.script;
using Brirerix.model.script.ScriptType;
using Brirerix.utils;
using Brirerix.controller.utils;
using Brirerix.model.constraint;
using Brirerix.model.utils;

namespace Brirerix.script
{
    public class CmdTutorialStart
    {
        private string _key;

        public CmdTutorialStart()
        {

        }

        public CmdTutorialStart Init(string key)
        {
            _key = key;
            return this;
        }

        public void Execute()
        {
        }
    }
}
