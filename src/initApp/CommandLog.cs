/*
 * Writes its log text to the Unity console when the text is set; a null log prints nothing.
 */
using Glib.commands;
using UnityEngine;

namespace Brirerix.initApp
{
    public class CommandLog : ProgressCommand
    {
        public string log;

        public CommandLog()
        {
        }

        public override void execute()
        {
            base.execute();

            if (log != null)
            {
                Debug.Log(log);
            }
        }
    }
}
