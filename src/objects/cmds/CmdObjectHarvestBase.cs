/*
 * Serves as a base for harvest commands. execute ignores targets that are locked or destroyed;
 * otherwise it locks the target and calls Harvest, which subclasses override. HarvestComplete
 * dispatches OnGetProfit for the target unless the target was destroyed in the meantime. Init must
 * set Target before execute.
 */
using Glib.utils.commands;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.objects.cmds  
{
    public class CmdObjectHarvestBase : ICommand
    {		
        [Inject]
        public IResourceCmds ResourceCmds;
		
		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;

        [Inject]
        public IObjectCmds ObjectCmds;
		
        public CmdObjectHarvestBase()
        {
        }

        public BrirerixObjectModel Target { get; private set; }

        public ICommand Init(BrirerixObjectModel target)
        {
            Target = target;
            return this;
        }

        public virtual void execute()
        {
            if (Target.IsLocked || Target.IsDestroyed)
            {
                return;
            }

            // Because the target is locked before Harvest, a second execute on the same target
            // returns early.
            Target.Lock("default");
            Harvest();
        }
		
		/// <summary>
		/// The base version only checks for destruction and does nothing else.
		/// </summary>
		protected virtual void Harvest()
        {
			if (Target.IsDestroyed)
            {
                return;
            }
        }

        protected void HarvestComplete()
        {
			if (Target.IsDestroyed)
            {
                return;
            }

			BrirerixObjectSignals.OnGetProfit.dispatch(Target);
        }
    }
}
