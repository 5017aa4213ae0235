/*
 * Tweens camera zoom through DOTween, from the value GetCameraZoom returns at Start to a target.
 * Each step goes through SetCameraZoom, so it is clamped, limits are recomputed and the zoom
 * signal fires.
 */
using DG.Tweening;
using UnityEngine;

namespace Brirerix.inputs
{
    public class GameWorldZoomTween : GameWorldBaseTween
    {
        private readonly IGameWorldInteractive _gameWorldInteractive;
        private readonly float _targetZoom;
        private readonly float _tweenTime;

        public GameWorldZoomTween(IGameWorldInteractive gameWorldInteractive, float targetZoom, float tweenTime)
        {
            _gameWorldInteractive = gameWorldInteractive;
            _targetZoom = targetZoom;
            _tweenTime = tweenTime;
        }

        public void Start()
        {
            // Snapping is off, so fractional zoom values are kept.
            Tweener tween = DOTween.To(_gameWorldInteractive.GetCameraZoom, _gameWorldInteractive.SetCameraZoom, _targetZoom, _tweenTime)
                .SetOptions(false)
                .SetTarget(_gameWorldInteractive);
            OnTweenStart(tween);
        }
    }
}
