/*
 * Declares the game world's touch and camera interface. It tracks UI touches per finger id with a
 * target mediator and keeps tweens keyed by integer type. It turns touch points into rays and rays
 * into world intersection points. It moves the world within limits and reads or sets camera zoom.
 * Interaction, zoom and drag are toggled per key object, and keyed filters mark object models as
 * always interactive.
 */
using System;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using UnityEngine;

namespace Brirerix.inputs
{
    public interface IGameWorldInteractive
    {
        void AcceptUiTouch(int fingerId, BrirerixObjectMediator targetMediator);

        void ResetUiTouch(int fingerId);

        bool IsUiTouchAccepted(int fingerId);

        BrirerixObjectMediator GetUiTouchTarget(int fingerId);

        IGameWorldTween GetGameWorldTween(int type);

        void SetGameWorldMoveTween(int type, IGameWorldTween tween);

        bool KillGameWorldTween(int type);

        void RemoveGameWorldTween(int type, IGameWorldTween tween);

        Vector3 GetWorldCenterPoint();

        bool IsFingerOverUi(int fingerId);

        Ray CreateRayFromTouchPoint(Vector2 touchPoint);

        bool GetWorldIntersectionPoint(Ray ray, out Vector3 intersectionPoint);

        Vector3 GetWorldPosition();
        void SetWorldPosition(Vector3 p);

        bool CheckWorldPositionInLimits(Vector3 p);

        bool IsWorldInteractive { get; }
        bool IsZoomEnabled { get; }
        bool IsDragEnabled { get; }
        /// <summary>
        /// Each setter takes an object key beside the value, so every change is tied to a key
        /// chosen by the caller.
        /// </summary>
        void SetWorldInteractive(object key, bool value);
        void SetZoomEnabled(object key, bool value);
        void SetDragEnabled(object key, bool value);
        bool IsObjectInteractive(BrirerixObjectModel objectModel);
        void AddAlwaysInteractiveObjectsFilter(object key, Func<BrirerixObjectModel, bool> filter);
        void RemoveAlwaysInteractiveObjectsFilter(object key);
        void ClearAlwaysInteractiveObjectsFilters();

        BrirerixObjectMediator FindTouchTarget(Ray ray, Func<BrirerixObjectModel, bool> filter=null);
        bool IsTouchingTarget(Ray ray, BrirerixObjectMediatorBase mediator);

        void SetCameraZoom(float zoomValue);

        float GetCameraZoom();
    }
}
