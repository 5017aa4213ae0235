/*
 * Starts an inertial glide of the game world from a release velocity. Init splits the velocity
 * into a unit direction and a speed. execute replaces the slot-0 move tween with an InertialTween.
 * Each frame the tween slows the speed linearly and moves the world along the direction. It
 * removes itself when the speed drops below zero or the next position leaves the world limits.
 */
using Glib.utils.commands;
using Brirerix.utils;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.inputs.cmds
{
    // Token: 0x0200163F RID: 5695
    public class CmdStartWorldInertialMove : ICmdStartWorldInertialMove, ICommand
    {
        // Token: 0x0400B71F RID: 46879
        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        // Token: 0x0400B71E RID: 46878
        [Inject]
        public IGlobalTimer GlobalTimer;

        // Token: 0x0400B71D RID: 46877
        private Vector3 _dir;

        // Token: 0x06009AEF RID: 39663 RVA: 0x0017F350 File Offset: 0x0017D550
        public ICommand Init(Vector3 velocity)
        {
            // E.g. velocity (30,0,40) gives direction (0.6,0,0.8) and speed 50; in Unity a zero
            // velocity normalizes to a zero vector with speed 0.
            this._dir = velocity.normalized;
            this._initialSpeed = velocity.magnitude;
            return this;
        }

        // Token: 0x06009AF0 RID: 39664 RVA: 0x0017F370 File Offset: 0x0017D570
        public void execute()
        {
            if (!this.GameWorldInteractive.KillGameWorldTween(0))
            {
                return;
            }
            InertialTween inertialTween = new InertialTween(this.GameWorldInteractive, this.GlobalTimer, this._dir, this._initialSpeed);
            this.GameWorldInteractive.SetGameWorldMoveTween(0, inertialTween);
            inertialTween.Start();
        }

        // Token: 0x0400B71C RID: 46876
        private float _initialSpeed;

        // Token: 0x02003E6D RID: 16013
        private class InertialTween : IGameWorldTween
        {
            /// <summary>
            /// Used as a deceleration: speed drops by 32 units per real second.
            /// </summary>
            private const float acceleration = 32f;
            private const float maxSpeed = 65f;
            private IGameWorldInteractive _gameWorldInteractive;
            private IGlobalTimer _globalTimer;
            private Vector3 _dir;
            private float _speed;
            private float _prevTime;

            public InertialTween(IGameWorldInteractive gameWorldInteractive, IGlobalTimer globalTimer, Vector3 dir, float speed)
            {
                _gameWorldInteractive = gameWorldInteractive;
                _globalTimer = globalTimer;

                _dir = dir;
                // The start speed is capped at 65, so at 32 per second a glide lasts at most about
                // 2.03 seconds.
                _speed = speed < maxSpeed ? speed : maxSpeed;
            }

            public void Start()
            {
                // Real time since startup is used, so the glide does not depend on Time.timeScale.
                _prevTime = Time.realtimeSinceStartup;
                _globalTimer.onFrame.add(Update);
            }

            private void Update()
            {
                float time = Time.realtimeSinceStartup;
                float deltaTime = time - _prevTime;
                _speed -= acceleration * deltaTime;

                // The step uses the already reduced speed: from 50 with a 0.1 s frame, speed
                // becomes 46.8 and the world moves 4.68 units.
                Vector3 targetPosition = _gameWorldInteractive.GetWorldPosition() + (_dir * (_speed * deltaTime));
                // When it stops, the final step is not applied, so the world never moves past its
                // limits.
                if (_speed < 0 || !_gameWorldInteractive.CheckWorldPositionInLimits(targetPosition))
                {
                    RemoveTween();
                    return;
                }

                _gameWorldInteractive.SetWorldPosition(targetPosition);

                // The timestamp is only advanced after a step that was applied.
                _prevTime = time;
            }

            // Token: 0x06009B08 RID: 39688 RVA: 0x0017F997 File Offset: 0x0017DB97
            private void RemoveTween()
            {
                // The slot is cleared only if it still holds this tween, so a newer tween placed
                // in slot 0 is not removed.
                if (this._gameWorldInteractive.GetGameWorldTween(0) == this)
                {
                    this._gameWorldInteractive.SetGameWorldMoveTween(0, null);
                }
                this.Kill();
            }

            // Token: 0x06009B0C RID: 39692 RVA: 0x0017F9BB File Offset: 0x0017DBBB
            public void Kill()
            {
                // Unsubscribing from the frame signal ends the updates; Kill is also the entry
                // point other code uses to stop this tween.
                this._globalTimer.onFrame.remove(new global::System.Action(this.Update));
            }
        }
    }
}
