using System;
using Glib.utils.commands;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.inputs.cmds
{
    // Token: 0x0200163C RID: 5692
    public class CmdMoveWorldPosition : ICommand
    {
        // Token: 0x0400B6FE RID: 46846
        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        // Token: 0x0400B6FF RID: 46847
        private float _animationTime;

        // Token: 0x0400B6FC RID: 46844
        private Vector3 _targetPosition;

        // Token: 0x06009ADC RID: 39644 RVA: 0x0017F0EC File Offset: 0x0017D2EC
        public ICommand Init(Vector3 targetPosition, float animationTime)
        {
            this._targetPosition = targetPosition;
            this._animationTime = animationTime;
            return this;
        }

        // Token: 0x06009ADD RID: 39645 RVA: 0x0017F0FF File Offset: 0x0017D2FF
        public void execute()
        {
            // Targets closer than about 0.03 units, since the squared distance is below 0.001,
            // cause no tween.
            if ((this._targetPosition - this.GameWorldInteractive.GetWorldPosition()).sqrMagnitude < 0.001f)
            {
                return;
            }
            // Slot 0 holds camera movement; if its current tween will not stop, this move is
            // dropped.
            if (!this.GameWorldInteractive.KillGameWorldTween(0))
            {
                return;
            }
            GameWorldMoveTween gameWorldMoveTween = new GameWorldMoveTween(this.GameWorldInteractive, this._targetPosition, this._animationTime);
            gameWorldMoveTween.OnComplete = new Action<IGameWorldTween>(this.OnTweenComplete);
            this.GameWorldInteractive.SetGameWorldMoveTween(0, gameWorldMoveTween);
            gameWorldMoveTween.Start();
        }

        // Token: 0x06009ADE RID: 39646 RVA: 0x0017F13E File Offset: 0x0017D33E
        private void OnTweenComplete(IGameWorldTween tween)
        {
            this.GameWorldInteractive.RemoveGameWorldTween(0, tween);
        }
    }
}
