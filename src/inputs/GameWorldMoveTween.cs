/*
 * Tweens the world layer from its current position to a target through DOTween, reading and
 * writing it through IGameWorldInteractive, so SetWorldPosition clamps and signals every step.
 */
using DG.Tweening;
using UnityEngine;

namespace Brirerix.inputs
{
    public class GameWorldMoveTween : GameWorldBaseTween
    {
        private readonly IGameWorldInteractive _gameWorldInteractive;
        private readonly Vector3 _targetPosition;
        private readonly float _tweenTime;

        public GameWorldMoveTween(IGameWorldInteractive gameWorldInteractive, Vector3 targetPosition, float tweenTime)
        {
            _gameWorldInteractive = gameWorldInteractive;
            _targetPosition = targetPosition;
            _tweenTime = tweenTime;
        }

        public void Start()
        {
            // Snapping is off so positions are not rounded, and the interactive is set as the
            // target so DOTween can find or kill its tweens by that target.
            Tweener tween = DOTween.To(_gameWorldInteractive.GetWorldPosition, _gameWorldInteractive.SetWorldPosition, _targetPosition,
                    _tweenTime)
                .SetOptions(false)
                .SetTarget(_gameWorldInteractive);
            OnTweenStart(tween);
        }
    }
}
