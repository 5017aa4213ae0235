/*
 * Starts a camera follow of one object mediator in tween slot 0. The caller passes the mediator
 * and blend duration to Init and then calls execute. A follow already running for the same
 * mediator is left alone. Otherwise the slot's current tween is killed and a new
 * CameraFollowObjectTween is stored and started.
 */
using Glib.utils.commands;
using Brirerix.objects.brirerixObject.view;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.inputs.cmds
{
    // Token: 0x02001643 RID: 5699
    public class CmdStartCameraFollowObject : ICommand
    {
        // Token: 0x0400B70D RID: 46861
        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        // Token: 0x0400B70E RID: 46862
        [Inject]
        public IGlobalTimer GlobalTimer;

        // Token: 0x0400B70F RID: 46863
        private BrirerixObjectMediatorBase _mediator;

        // Token: 0x0400B710 RID: 46864
        private float _tweenDuration;

        // Token: 0x06009B02 RID: 39682 RVA: 0x0017F89A File Offset: 0x0017DA9A
        public ICommand Init(BrirerixObjectMediatorBase mediator, float tweenDuration)
        {
            this._mediator = mediator;
            this._tweenDuration = tweenDuration;
            return this;
        }

        // Token: 0x06009B03 RID: 39683 RVA: 0x0017F8AC File Offset: 0x0017DAAC
        public void execute()
        {
            IGameWorldTween gameWorldTween = this.GameWorldInteractive.GetGameWorldTween(0);
            CameraFollowObjectTween cameraFollowObjectTween = gameWorldTween as CameraFollowObjectTween;
            // Repeating a start for the mediator already followed keeps the running tween and its
            // blend progress instead of restarting the blend from zero.
            if (cameraFollowObjectTween != null && cameraFollowObjectTween.TargetMediator == this._mediator)
            {
                return;
            }
            // If the existing slot-0 tween cannot be killed, no follow starts.
            if (!this.GameWorldInteractive.KillGameWorldTween(0))
            {
                return;
            }
            cameraFollowObjectTween = new CameraFollowObjectTween(this.GameWorldInteractive, this.GlobalTimer, this._mediator, this._tweenDuration);
            // The tween is stored in slot 0 before Start, so a later stop command can find it
            // there by its mediator.
            this.GameWorldInteractive.SetGameWorldMoveTween(0, cameraFollowObjectTween);
            cameraFollowObjectTween.Start();
        }
    }
}
