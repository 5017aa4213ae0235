/*
 * Init stores a tutorial key and returns the command for chaining, but Execute has an empty body,
 * so running it changes nothing.
 */
using Glib.utils;
using Brirerix.model.provider;
using Brirerix.utils;
using Brirerix.controller.utils;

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
