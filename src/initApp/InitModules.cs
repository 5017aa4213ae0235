/*
 * Initialises all modules and seven controllers as one parallel progress group. execute first has
 * the module manager prepare its list of modules. It then adds an InitModule for each module,
 * followed by a CmdInit for each of the balancer, box, payments, academy, quests, timers and
 * recipes controllers. Each child's phase key combines this command's phase key with the module id
 * or a fixed name. CmdInit turns an init action and its once-signal into a command that finishes
 * when the signal fires.
 */
using Glib.commands;
using org.osflash.signals;
using Brirerix.controller.balancer;
using Brirerix.controller.box;
using Brirerix.controller.pay;
using Brirerix.controller.quests;
using Brirerix.controller.academy;
using Brirerix.controller.recipes;
using Brirerix.controller.timers;
using Brirerix.model.balancer;
using Brirerix.model.box;
using Brirerix.modules;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.initApp
{
    /// <summary>
    /// Кидает паралельные комманды для Init у всех модулей
    /// </summary>
    public class InitModules : ComParallelProgress
    {
        [Inject]
        public ModulesMng modules;

        [Inject]
        public IBalancerCmds BalancerCmds;
        [Inject]
        public BalancerSignals BalancerSignals;

        [Inject]
        public QuestSignals QuestSignals;

        [Inject]
        public IBoxCmds BoxCmds;
        [Inject]
        public BoxSignals BoxSignals;

        [Inject]
        public PayCmds PayCmds;
        [Inject]
        public PaySignals PaySignals;

        [Inject]
        public IAcademyCmds AcademyCmds;
        [Inject]
        public QuestCmds QuestCmds;

        [Inject]
        public AcademySignals AcademySignals;

        [Inject]
        public TimersCmds TimersCmds;
        [Inject]
        public TimerSignals TimerSignals;

        [Inject]
        public RecipesCmds RecipesCmds;
        [Inject]
        public RecipesSignals RecipesSignals;

        public InitModules()
        {
        }

        public override void execute()
        {
            modules.ModulesInit();

            foreach (IModuleAbstract module in modules.Modules)
            {
                Add(new InitModule
                {
                    Module = module,
                    ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, module.Id)
                });
            }

            // Each controller child ends on its own Inited signal; for example, the balancer child
            // finishes when BalancerSignals.Inited fires after InitModule runs.
            Add(new CmdInit(BalancerCmds.InitModule, BalancerSignals.Inited, ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Balancer")));
            Add(new CmdInit(BoxCmds.Init, BoxSignals.Inited, ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Box")));
            Add(new CmdInit(PayCmds.Init, PaySignals.Inited, ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Payments")));
            Add(new CmdInit(AcademyCmds.Init, AcademySignals.Inited, ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Academy")));
            Add(new CmdInit(QuestCmds.Init, QuestSignals.Inited, ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Quests")));
            Add(new CmdInit(TimersCmds.Init, TimerSignals.Inited, ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Timers")));
            Add(new CmdInit(RecipesCmds.Init, RecipesSignals.Inited, ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Recipes")));

            // The base execute is called last, after every child has been added, so the whole
            // group starts at once.
            base.execute();
        }

        /// <summary>
        /// Wraps an action and an optional once-signal as a progress command with a given phase
        /// key.
        /// </summary>
        private class CmdInit : ProgressCommand
        {
            private System.Action _action;
            private OnceSignal _complete;

            public CmdInit(System.Action action, OnceSignal complete, ProgressPhaseKey progressPhaseKey)
            {
                _complete = complete;
                _action = action;
                ProgressPhase = progressPhaseKey;
            }

            public override void execute()
            {
                base.execute();
                // With a signal, the handler is attached before the action runs, so a signal fired
                // inside the action still completes the command.
                if (_complete != null)
                {
                    _complete.addOnce(_execute_complete);
                    _action();
                }
                else
                {
                    // Without a signal, completion comes straight after the action returns.
                    _action();
                    _execute_complete();
                }
            }
        }
    }
}
