/*
 * Initialises one module and completes when the module's InitializeSignal fires. Module must be
 * set before execute. The subscription is made before Init, so a signal raised during Init is not
 * missed.
 */
using Glib.commands;
using Brirerix.modules;
using UnityEngine;

namespace Brirerix.initApp
{
    public class InitModule : ProgressCommand
    {
        public IModuleAbstract Module;

        public InitModule()
        {
        }


        public override void execute()
        {
            base.execute();

            Debug.Log("InitModule::Start " + Module);
            Module.InitializeSignal.addOnce(_execute_complete);
            Module.Init();
        }
    }
}
