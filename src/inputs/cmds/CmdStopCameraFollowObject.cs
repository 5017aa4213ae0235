using Glib.utils.commands;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;

namespace Brirerix.inputs.cmds
{
    // Token: 0x02001644 RID: 5700
    public class CmdStopCameraFollowObject : ICommand
    {
        // Token: 0x0400B70D RID: 46861
        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        // Token: 0x0400B710 RID: 46864
        private BrirerixObjectMediatorBase _mediator;

        // Token: 0x06009B06 RID: 39686 RVA: 0x0017F90E File Offset: 0x0017DB0E
        public ICommand Init(BrirerixObjectMediatorBase mediator)
        {
            this._mediator = mediator;
            return this;
        }

        // Token: 0x06009B07 RID: 39687 RVA: 0x0017F918 File Offset: 0x0017DB18
        public void execute()
        {
            IGameWorldTween gameWorldTween = this.GameWorldInteractive.GetGameWorldTween(0);
            CameraFollowObjectTween cameraFollowObjectTween = gameWorldTween as CameraFollowObjectTween;
            if (cameraFollowObjectTween != null && cameraFollowObjectTween.TargetMediator == this._mediator)
            {
                // Only stops a follow of this same object; any other tween in slot 0 is left
                // running.
                this.GameWorldInteractive.KillGameWorldTween(0);
            }
        }
    }
}
