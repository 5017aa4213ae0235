/*
 * Animates the camera zoom back to the zoom stored in the profile options. It uses tween slot 1
 * and a 0.2 second zoom tween after clearing the current zoom tween.
 */
using Glib.utils.commands;
using Brirerix.modules.profileOptions;
using Mivotix.Di;

namespace Brirerix.inputs.cmds
{
    // Token: 0x02001641 RID: 5697
    public class CmdRestoreUserZoomWithTween : ICommand
    {
        // Token: 0x0400B70A RID: 46858
        [Inject]
        public ProfileOptions ProfileOptions;

        // Token: 0x0400B70B RID: 46859
        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        // Token: 0x06009AF5 RID: 39669 RVA: 0x0017F4CA File Offset: 0x0017D6CA
        public void execute()
        {
            if (!this.GameWorldInteractive.KillGameWorldTween(1))
            {
                return;
            }
            float zoom = this.ProfileOptions.Zoom.Zoom;
            // A NaN stored zoom, or a current zoom within 0.01 of it, leaves the camera as it is.
            if (float.IsNaN(zoom) || Mat.isEqual(zoom, this.GameWorldInteractive.GetCameraZoom(), 0.01f))
            {
                return;
            }
            GameWorldZoomTween gameWorldZoomTween = new GameWorldZoomTween(this.GameWorldInteractive, zoom, 0.2f);
            this.GameWorldInteractive.SetGameWorldMoveTween(1, gameWorldZoomTween);
            gameWorldZoomTween.Start();
        }
    }
}
