/*
 * Raises academy notices on level-up. On start it listens for LEVEL_UP and prunes existing notices
 * whose target is not an academy item; on stop it stops listening. Each level-up adds a notice for
 * every item whose access level equals the new level: at level 5, item 10 at level 5 gets one and
 * item 11 at level 7 does not.
 */
using Mivotix.Di;
	
using Brirerix.comps;
using Brirerix.confs;
using Brirerix.model.proxy;

namespace Brirerix.modules.notice.behaviors
{
    public class B_Notice_Academy : B_Notice
    {
		[Inject] public SignalMng Signals;
        [Inject] public AcademyProxy AcademyProxy;
        [Inject] public ItemAccessProvider ItemAccessProvider;
        
        public B_Notice_Academy() : base(3)
        {
        }
        
        protected override void _start()
        {
            base._start();
            Signals.LEVEL_UP.add(_onLevelChanged);
            _validateAll();
        }

        protected override void _stop()
        {
            Signals.LEVEL_UP.remove(_onLevelChanged);
            base._stop();
        }
        
        protected override bool validate(int targetID)
        {
            if(AcademyProxy.ItemsInfos.ContainsKey(targetID))
            {
                return true;
            }
            return false;
        }
        
        private void _onLevelChanged(int level)
        {
            foreach (int id in AcademyProxy.ItemsInfos.Keys)
            {
                if(level == ItemAccessProvider.GetLevel(id, 0))
                {
                    createNotice(id);
                }
            }
        }
    }
}
