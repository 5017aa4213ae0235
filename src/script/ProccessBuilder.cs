/*
 * Injects dependencies into commands and processes. BuildAndRun also registers the process with
 * ProccessCycle, so it is stepped on later Update ticks.
 */
using Glib.utils.commands;
using Brirerix.script.core;
using Brirerix.script.v2;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.script
{
    public class ProccessBuilder
    {
        [Inject]
        public IInjector Injector;
    
        [Inject]
        public ProccessCycle ProccessCycle;   

        public ProccessBuilder()
        {
            
        }

        public AsyncProccess BuildAndRun(AsyncProccess cmd, bool runImmediately = true)
        {
            Injector.InjectInto(cmd);
            ProccessCycle.RegisterProccess(cmd);
            // Running the first frame here, before the next Update, means a process that finishes
            // at once is queued for removal inside this call. Its pending entry becomes -1, so it
            // never joins the active list.
            if(runImmediately)ProccessCycle.NextFrameProccess(cmd);
            return cmd;
        }
        
        public AsyncProccess Build(AsyncProccess cmd)
        {
            Injector.InjectInto(cmd);
            return cmd;
        }
        
        public ICommand Build(ICommand cmd)
        {
            Injector.InjectInto(cmd);
            return cmd;
        }
    }
}
