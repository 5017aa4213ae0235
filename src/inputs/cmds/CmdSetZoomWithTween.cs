using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.inputs.cmds
{
    // Token: 0x02001640 RID: 5696
    public class CmdSetZoomWithTween : ICommand
    {
        // Token: 0x0400B708 RID: 46856
        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        // Token: 0x0400B709 RID: 46857
        private float _zoomValue;

        // Token: 0x06009AF1 RID: 39665 RVA: 0x0017F3CD File Offset: 0x0017D5CD
        public ICommand Init(float zoomValue)
        {
            this._zoomValue = zoomValue;
            return this;
        }

        // Token: 0x06009AF2 RID: 39666 RVA: 0x0017F3D8 File Offset: 0x0017D5D8
        public void execute()
        {
            if (!this.GameWorldInteractive.KillGameWorldTween(1))
            {
                return;
            }
            float cameraZoom = this.GameWorldInteractive.GetCameraZoom();
            // Within 0.1 of the target the zoom is set directly instead of eased over 0.2 seconds.
            if (Mat.isEqual(cameraZoom, this._zoomValue, 0.1f))
            {
                this.GameWorldInteractive.SetCameraZoom(this._zoomValue);
                return;
            }
            GameWorldZoomTween gameWorldZoomTween = new GameWorldZoomTween(this.GameWorldInteractive, this._zoomValue, 0.2f);
            this.GameWorldInteractive.SetGameWorldMoveTween(1, gameWorldZoomTween);
            gameWorldZoomTween.Start();
        }
    }
}
