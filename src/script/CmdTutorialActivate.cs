/*
 * Creates each tutorial through the injector and registers it in ScriptProxy under its Key, with a
 * step value of -1. It then activates TutorialPrepareService. Running the tutorials is deferred
 * until INIT_APP_COMPLETE dispatches, when ScriptCmds.RunTutorials is called.
 */
using Glib.utils;
using Glib.utils.commands;
using Brirerix.app;
using Brirerix.Glib.utils;
using Brirerix.model.balancer;
using Brirerix.model.provider;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.script 
{
    public class CmdTutorialActivate
    {
        [Inject] public AppSignals AppSignals;
        [Inject] public ScriptCmds ScriptCmds;
        [Inject] public ScriptProxy ScriptProxy;
        [Inject] public IInjector Injector;
        [Inject] public TutorialPrepareService TutorialPrepareService;
        
        public void Execute()
        {
            // The order of these calls sets the order in which tutorials are added to ScriptProxy.
            AddTutorial(Injector.InstantiateUnmapped<TutorialLevel0>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialLevel1>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialLevel2>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialTrees>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialJuice>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialCowsBuild>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialCowsBuy>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialBalancerBuild>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialBalancerUnpack>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialAcademyUpgrade>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialAcademyAward>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialStorageUpgrade>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialStorageSell>());
            AddTutorial(Injector.InstantiateUnmapped<TutorialTrash>());
            
            TutorialPrepareService.Activate();
            // addOnce detaches the handler after its first call, so a later dispatch does not run
            // the tutorials again.
            AppSignals.INIT_APP_COMPLETE.addOnce(RunTutorials);
        }
        
        /// <summary>
        /// Both tables get the same key, so a lookup by key finds the tutorial and its step entry.
        /// The step entry starts at -1.
        /// </summary>
        void AddTutorial(TutorialAbstract tutorial)
        {
            ScriptProxy.Tutorials.Add(tutorial.Key, tutorial);
            ScriptProxy.TutorialStepInfo.Add(tutorial.Key, -1);
        }
        
        void RunTutorials()
        {
            ScriptCmds.RunTutorials();
        }        
    }
}
