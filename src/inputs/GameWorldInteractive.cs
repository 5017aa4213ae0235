/*
 * Moves and zooms the game world for input code and finds which world object a screen ray hits.
 * Touch rays are cast onto AppContext.TouchPlainCollider. The world layer's position is clamped
 * into bounds that UpdatePositionLimits derives from the zoom settings and the camera's current
 * view, and those bounds are cached until SetCameraZoom moves the camera. SetWorldPosition and
 * SetCameraZoom each dispatch a GameWorldSignals change signal. Keyed flags gate interaction, zoom
 * and drag, per-key filters keep chosen objects interactive while the world is not, and two tween
 * slots plus one UI-touch slot hold state shared between callers.
 */
using DG.Tweening;
using Brirerix.animations.view;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.utils;
using UnityEngine;
using Mivotix.Di;
using Glib.utils;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

namespace Brirerix.inputs
{
    public class GameWorldInteractive : IGameWorldInteractive
    {
        private const bool IsEditMode = false;

        [Inject] public AppContext AppContext;
        [Inject] public GameWorldSignals GameWorldSignals;
        
        /// <summary>
        /// Current zoom, which stays 0 until the first SetCameraZoom that differs from it;
        /// GetCameraZoom returns it as a tween's start value.
        /// </summary>
        private float _zoom;
                
        private bool _initialCamPosIsSet;

        private Vector3 _camPos = Vector3.zero;

        /// <summary>
        /// Camera position captured on the first effective zoom; every later zoom is an offset from
        /// it, so offsets never add up across calls.
        /// </summary>
        private Vector3 _initialCamPos = Vector3.zero;

        /// <summary>
        /// Two tween slots indexed by the caller's type value, so only 0 and 1 are valid; each slot
        /// holds at most one tween.
        /// </summary>
        private IGameWorldTween[] _gameWorldMoveTweens = new IGameWorldTween[2];
        /// <summary>
        /// Keyed flags, each created with true; callers set their own key's value through the
        /// Set... methods, and the Is... properties read the result through Value.
        /// </summary>
        private readonly BooleanComposite _isWorldInteractive = new BooleanComposite(true);
        private readonly BooleanComposite _isZoomEnabled = new BooleanComposite(true);
        private readonly BooleanComposite _isDragEnabled = new BooleanComposite(true);
        /// <summary>
        /// Filters keyed by their owner; adding under an existing key replaces that owner's filter.
        /// </summary>
        private readonly Dictionary<object, Func<BrirerixObjectModel, bool>> _alwaysInteractiveObjectsFilters = new Dictionary<object, Func<BrirerixObjectModel, bool>>();

        /// <summary>
        /// Clamp bounds for the world layer's x and z, current only while _postionLimitsDirty is
        /// false.
        /// </summary>
        private float _limitMinX;
        private float _limitMaxX;
        private float _limitMinZ;
        private float _limitMaxZ;
        private bool _postionLimitsDirty = true;

        // This mediator will be accept all touches for one finger. 
        // The mediator will reseive all touches until the finger stops touching the screen (TouchPhase.Canceled or TouchPhase.Ended).
        // This is needed for process touches, that started somewhere on ui, on the GameWorld (ObjectsLayer).
        // Example: you started swipe from InventoryStrip and ended over an object in the ObjectsLayer
        private BrirerixObjectMediator _uiTouchTargetMediator;

        // Finger, that uses _uiTouchTargetMediotor to control the GameWorld.
        private int _uiTouchId = -1;

        /// <summary>
        /// Only one finger at a time can hold a UI touch; accepting a new finger replaces the
        /// previous finger and its mediator.
        /// </summary>
        public void AcceptUiTouch(int fingerId, BrirerixObjectMediator targetMediator)
        {
            _uiTouchId = fingerId;
            _uiTouchTargetMediator = targetMediator;
        }

        /// <summary>
        /// Clears only when the finger matches, so the end of an older finger cannot drop a newer
        /// finger's target.
        /// </summary>
        public void ResetUiTouch(int fingerId)
        {
            if (_uiTouchId != fingerId)
                return;
            _uiTouchId = -1;
            _uiTouchTargetMediator = null;
        }

        public BrirerixObjectMediator GetUiTouchTarget(int fingerId)
        {
            return _uiTouchId == fingerId ? _uiTouchTargetMediator : null;
        }

        public bool IsUiTouchAccepted(int fingerId)
        {
            return _uiTouchId == fingerId;
        }

        /// <summary>
        /// Shrinks the zoom settings' bounds by half the visible ground width and depth, so the
        /// view's edges stay inside them once the world layer is clamped to the result. Rays from
        /// the middles of the left and right screen edges give the width, and rays from the bottom
        /// and top give the depth. Example: LimitMinX -50, LimitMaxX 50, left hit x -12, right hit
        /// x 12 gives deltaX 12 and x limits of -38 to 38.
        /// </summary>
        private void UpdatePositionLimits()
        {
            if (!_postionLimitsDirty)
                return;

            ZoomSettings zoomSettings = AppContext.ZoomSettings;
            Camera camera = AppContext.WorldCamera;
            float centerX = Screen.width * 0.5f;
            float centerY = Screen.height * 0.5f;

            RaycastHit hitLeft;
            AppContext.TouchPlainCollider.Raycast(camera.ScreenPointToRay(new Vector3(0, centerY)), out hitLeft, 100000f);

            RaycastHit hitRight;
            AppContext.TouchPlainCollider.Raycast(camera.ScreenPointToRay(new Vector3(Screen.width - 1, centerY)), out hitRight, 100000f);

            RaycastHit hitBottom;
            AppContext.TouchPlainCollider.Raycast(camera.ScreenPointToRay(new Vector3(centerX, 0)), out hitBottom, 100000f);

            RaycastHit hitTop;
            AppContext.TouchPlainCollider.Raycast(camera.ScreenPointToRay(new Vector3(centerX, Screen.height - 1)), out hitTop, 100000f);

            float deltaX = (hitRight.point.x - hitLeft.point.x) * 0.5f;
            float deltaZ = (hitTop.point.z - hitBottom.point.z) * 0.5f;
            _limitMinX = zoomSettings.LimitMinX + deltaX;
            _limitMaxX = zoomSettings.LimitMaxX - deltaX;
            _limitMinZ = zoomSettings.LimitMinZ + deltaZ;
            _limitMaxZ = zoomSettings.LimitMaxZ - deltaZ;

            _postionLimitsDirty = false;
        }

        /// <summary>
        /// Any type other than 0 or 1 throws IndexOutOfRangeException.
        /// </summary>
        public IGameWorldTween GetGameWorldTween(int type)
        {
            return _gameWorldMoveTweens[type];
        }


        public void SetGameWorldMoveTween(int type, IGameWorldTween tween)
        {

            _gameWorldMoveTweens[type] = tween;
        }

        /// <summary>
        /// Empties the slot before calling Kill, so anything Kill triggers that reads or clears the
        /// slot already finds it empty. Returns false only if the slot was filled again during
        /// Kill.
        /// </summary>
        public bool KillGameWorldTween(int type)
        {
            var tween = GetGameWorldTween(type);
            SetGameWorldMoveTween(type, null);
            if (tween != null)
            {
                tween.Kill();
            }

            return GetGameWorldTween(type) == null;
        }

        /// <summary>
        /// Clears the slot only if it still holds this tween, so a finished tween cannot remove a
        /// newer one stored in its place.
        /// </summary>
        public void RemoveGameWorldTween(int type, IGameWorldTween tween)
        {
            if (GetGameWorldTween(type) == tween)
            {
                SetGameWorldMoveTween(type, null);
            }
        }

        public bool IsFingerOverUi(int fingerId)
        {
            return EventSystem.current.IsPointerOverGameObject(fingerId);
        }

        /// <summary>
        /// Returns the ground point under the screen centre as an offset from the world layer's
        /// position. If the ray misses the plane, the point is zero and the result is the negated
        /// layer position.
        /// </summary>
        public Vector3 GetWorldCenterPoint()
        {
            Ray ray = CreateRayFromTouchPoint(new Vector2(Screen.width / 2f, Screen.height / 2f));
            Vector3 intersectionPoint;
            GetWorldIntersectionPoint(ray, out intersectionPoint);

            return intersectionPoint - AppContext.WorldLayer.transform.position;
        }

        public Ray CreateRayFromTouchPoint(Vector2 touchPoint)
        {
            return AppContext.WorldCamera.ScreenPointToRay(touchPoint);
        }

        /// <summary>
        /// Only the touch plane collider is tested, so other colliders never block the ray; on a
        /// miss the point is zero and the method returns false.
        /// </summary>
        public bool GetWorldIntersectionPoint(Ray ray, out Vector3 intersectionPoint)
        {
            RaycastHit hit;
            if (AppContext.TouchPlainCollider.Raycast(ray, out hit, 100000f))
            {
                intersectionPoint = hit.point;
                return true;
            }

            intersectionPoint = Vector3.zero;
            return false;
        }

        public Vector3 GetWorldPosition()
        {
            return AppContext.WorldLayer.transform.position;
        }

        /// <summary>
        /// Only x and z are clamped and y is kept. The position signal is dispatched on every call,
        /// even when clamping leaves the layer where it was.
        /// </summary>
        public void SetWorldPosition(Vector3 p)
        {
            UpdatePositionLimits();
            p.x = Mathf.Clamp(p.x, _limitMinX, _limitMaxX);
            p.z = Mathf.Clamp(p.z, _limitMinZ, _limitMaxZ);

            AppContext.WorldLayer.transform.position = p;
            GameWorldSignals.GameWorldPositionChange.dispatch();
        }

        /// <summary>
        /// Bounds are inclusive, and cached limits are refreshed first if the zoom has changed.
        /// </summary>
        public bool CheckWorldPositionInLimits(Vector3 p)
        {
            UpdatePositionLimits();
            return
                p.x >= _limitMinX && p.x <= _limitMaxX &&
                p.z >= _limitMinZ && p.z <= _limitMaxZ;
        }

        /// <summary>
        /// Casts through all colliders and picks the hit whose animation component has the highest
        /// SortingOrder. On equal orders the earlier entry in the hits array stays, because only a
        /// strictly higher order replaces it. The component is looked for on the collider's object
        /// first, then on its direct parent.
        /// </summary>
        public BrirerixObjectMediator FindTouchTarget(Ray ray, Func<BrirerixObjectModel, bool> filter = null)
        {
            // hit.transform.gameObject не содержит компоненты "AnimationComponent", 
            // т.к. компонента находится на родительском gameObject

            RaycastHit[] hits = Physics.RaycastAll(ray);
            BrirerixObjectMediator foundMediator = null;
            int foundSortingOrder = int.MinValue;
            for (int i = 0, n = hits.Length; i < n; i++)
            {
                RaycastHit hit = hits[i];
                IAnimationComponent animationComponent = hit.collider.gameObject.GetComponent<IAnimationComponent>();
                if (animationComponent == null)
                {
                    animationComponent = GetAnimationComponent(hit.collider);
                }
                
                if (animationComponent == null)
                {
                    continue;
                }

                if (animationComponent.GetMediator() == null)
                {
                    // A hit component without a mediator throws instead of being skipped.
                    throw new Exception("animationComponent.GetMediator() == null");
                }

                // This may be null if the mediator is another BrirerixObjectMediatorBase type. Such
                // hits are rejected by the filter but can still win when no filter is given.
                BrirerixObjectMediator mediator = animationComponent.GetMediator() as BrirerixObjectMediator;
                if (filter != null)
                {
                    BrirerixObjectModel model = mediator?.ObjectModel;
                    if (model == null || !filter(model))
                    {
                        continue;
                    }
                }

                if (foundMediator == null || animationComponent.SortingOrder > foundSortingOrder)
                {
                    foundMediator = mediator;
                    foundSortingOrder = animationComponent.SortingOrder;
                }
            }

            return foundMediator;
        }

        /// <summary>
        /// Unlike FindTouchTarget, it ignores sorting order and filters: it returns true if any hit
        /// along the ray belongs to this mediator, even one behind other objects.
        /// </summary>
        public bool IsTouchingTarget(Ray ray, BrirerixObjectMediatorBase mediator)
        {
            RaycastHit[] hits = Physics.RaycastAll(ray);
            for (int i = 0, n = hits.Length; i < n; i++)
            {
                RaycastHit hit = hits[i];
                IAnimationComponent animationComponent = hit.collider.gameObject.GetComponent<IAnimationComponent>();
                if (animationComponent == null)
                {
                    animationComponent = GetAnimationComponent(hit.collider);
                }

                if (animationComponent == null)
                {
                    continue;
                }

                if (animationComponent.GetMediator() == null)
                {
                    throw new Exception("animationComponent.GetMediator() == null");
                }

                BrirerixObjectMediatorBase foundMediator = animationComponent.GetMediator();
                if (foundMediator == mediator)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Searches only one level up, so a component on a grandparent is not found, and a collider
        /// with no parent yields null.
        /// </summary>
        private static IAnimationComponent GetAnimationComponent(Component collider)
        {
            GameObject parent = collider.gameObject;
            Transform parentTransform = parent.transform.parent;
            if (parentTransform == null)
            {
                return null;
            }

            GameObject gameObject = parentTransform.gameObject;
            return gameObject.GetComponent<IAnimationComponent>();
        }

        /// <summary>
        /// Clamps the value to ZoomMin..ZoomMax and does nothing if the result is about equal to
        /// the current zoom, so repeated tween steps with the same value dispatch nothing. The
        /// camera is placed at the initial position plus zoom times CameraVector, on y and z only.
        /// Example: initial (0, 20, -20), CameraVector (0, 1, -1) and zoom 5 give (0, 25, -25).
        /// </summary>
        public void SetCameraZoom(float zoomValue)
        {
            ZoomSettings zoomSettings = AppContext.ZoomSettings;
            zoomValue = Mathf.Clamp(zoomValue, zoomSettings.ZoomMin, zoomSettings.ZoomMax);
            if (Mathf.Approximately(_zoom, zoomValue))
            {
                return;
            }

            _zoom = zoomValue;

            Vector3 initialPos = AppContext.WorldCamera.transform.position;
            // Captured on the first call that gets past the equality check; if that first clamped
            // value is about 0, nothing is captured yet.
            if (!_initialCamPosIsSet)
            {
                _initialCamPosIsSet = true;
                _initialCamPos.Set(initialPos.x, initialPos.y, initialPos.z);
            }

            _camPos.Set(_initialCamPos.x, _initialCamPos.y, _initialCamPos.z);
            _camPos.y += _zoom * AppContext.CameraVector.y;
            _camPos.z += _zoom * AppContext.CameraVector.z;
            AppContext.WorldCamera.transform.position = _camPos;
            // The visible ground area changes with the camera, so the limits are recomputed and
            // the world layer is clamped into them again. The layer is set directly, so only the
            // zoom signal is dispatched, not the position signal.
            _postionLimitsDirty = true;
            UpdatePositionLimits();

            Vector3 p = AppContext.WorldLayer.transform.position;
            p.x = Mathf.Clamp(p.x, _limitMinX, _limitMaxX);
            p.z = Mathf.Clamp(p.z, _limitMinZ, _limitMaxZ);
            AppContext.WorldLayer.transform.position = p;
            GameWorldSignals.GameWorldZoomChange.dispatch();
        }

        public float GetCameraZoom()
        {
            return _zoom;
        }

        public bool IsWorldInteractive => _isWorldInteractive.Value;
        public bool IsZoomEnabled => _isZoomEnabled.Value;
        public bool IsDragEnabled => _isDragEnabled.Value;

        public void SetWorldInteractive(object key, bool value)
        {
            if (!_isWorldInteractive.SetValue(key, value) || !value)
            {
                return;
            }
        }

        public void SetZoomEnabled(object key, bool value)
        {
            _isZoomEnabled.SetValue(key, value);
        }

        public void SetDragEnabled(object key, bool value)
        {
            _isDragEnabled.SetValue(key, value);
        }
        
        /// <summary>
        /// World-wide interactivity overrides the filters. Only when it is off is the object
        /// checked against the filters, and one match is enough.
        /// </summary>
        public bool IsObjectInteractive(BrirerixObjectModel objectModel)
        {
            if (IsWorldInteractive)
            {
                return true;
            }

            if (_alwaysInteractiveObjectsFilters.Count == 0)
            {
                return false;
            }
            
            foreach (Func<BrirerixObjectModel, bool> filter in _alwaysInteractiveObjectsFilters.Values)
            {
                if (filter(objectModel))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A null key or filter throws ArgumentException; a repeated key replaces the earlier
        /// filter.
        /// </summary>
        public void AddAlwaysInteractiveObjectsFilter(object key, Func<BrirerixObjectModel, bool> filter)
        {
            if (key == null)
            {
                throw new ArgumentException("null keys are not allowed");
            }

            if (filter == null)
            {
                throw new ArgumentException("filter is null");
            }
            
            _alwaysInteractiveObjectsFilters[key] = filter;
        }

        /// <summary>
        /// Removing a key that is not present does nothing.
        /// </summary>
        public void RemoveAlwaysInteractiveObjectsFilter(object key)
        {
            if (key == null)
            {
                throw new ArgumentException("null keys are not allowed");
            }
            
            _alwaysInteractiveObjectsFilters.Remove(key);
        }

        public void ClearAlwaysInteractiveObjectsFilters()
        {
            _alwaysInteractiveObjectsFilters.Clear();
        }
    }
}
