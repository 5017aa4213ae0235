/*
 * Starts every registered module and then a fixed list of game services during startup, as one
 * progress step. Each module runs through its own ActivateModule, which completes synchronously,
 * so all modules are active before the first service starts. After that the services are activated
 * one after another in a fixed order. The balancer is keyed by the user's Gid, and the command
 * completes only after the last service has started.
 */
using Glib.commands;
using Mivotix.Di;
using Brirerix.controller;
using Brirerix.controller.academy;
using Brirerix.controller.balancer;
using Brirerix.controller.box;
using Brirerix.controller.flags;
using Brirerix.controller.brirerixObjects;
using Brirerix.controller.parallel;
using Brirerix.controller.pay;
using Brirerix.controller.quests;
using Brirerix.controller.recipes;
using Brirerix.controller.sound;
using Brirerix.controller.storageCounter;
using Brirerix.controller.timers;
using Brirerix.modules;
using Brirerix.script;
using Brirerix.userData;
using Brirerix.metrics;

namespace Brirerix.initApp {
    public class ActivateModules : ProgressCommand {
        [Inject]
        public ModulesMng modules;

        [Inject]
        public IBalancerCmds BalancerCmds;

		[Inject]
		public IBoxCmds BoxCmds;

        [Inject]
        public UserProxy UserProxy;

        [Inject]
        public PayCmds PayCmds;

        [Inject]
        public IAcademyCmds AcademyCmds;

        [Inject]
        public QuestCmds QuestCmds;

        [Inject]
        public FlagsCmds FlagsCmds;

        [Inject]
        public TimersCmds TimersCmds;

        [Inject]
        public RecipesCmds RecipesCmds;

        [Inject]
        public ISoundCmds SoundCmds;

        [Inject]
        public BrirerixObjectUidService BrirerixObjectUidService;

        [Inject]
        public ParalCraftCmds ParalCraftCmds;
        
        [Inject]
        public ScriptCmds ScriptCmds;

        [Inject]
        public IMetricCmds MetricCmds;

        [Inject]
        public UserActivityHandler UserActivityHandler;

        [Inject]
        public StorageCounterCmds StorageCounterCmds;

        public ActivateModules(){
        }

        public override void execute() {
            base.execute();
            activateModules();
        }

        private void activateModules(){
            // Each module gets a fresh ActivateModule that is executed directly instead of being
            // queued, so activation follows the order of modules.Modules.
            foreach(IModuleAbstract module in modules.Modules) {
                ActivateModule cmdActivateModule = new ActivateModule ();
                cmdActivateModule.Module = module;
                cmdActivateModule.execute ();
            }

            // The balancer is the only service given an argument: the current user's Gid from
            // UserProxy.
            BalancerCmds.ActivateBalancer(UserProxy.Gid);
			BoxCmds.Activate();
			PayCmds.Activate();
			AcademyCmds.Activate();
            FlagsCmds.Activate();
            SoundCmds.Activate();
            TimersCmds.Activate();
            RecipesCmds.Activate();
            BrirerixObjectUidService.Activate();
            ParalCraftCmds.StartService();
            QuestCmds.Activate();
            ScriptCmds.Activate();
            MetricCmds.StartSpeedMeter();
            MetricCmds.StartFpsMeter();
            UserActivityHandler.Activate ();
            StorageCounterCmds.StartService ();

            // Reached only after every call above has returned, so this step completes only once
            // all modules and services are started.
            _execute_complete();
        }
    }
}
