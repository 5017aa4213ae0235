/*
 * Converts positions between the game map, drawn by the world camera, and the UI canvas under
 * RootUI, drawn by the UI camera. It also measures UI elements in screen space for popup placement
 * and drag and drop. Object, cell and mediator positions go through GameGrid to map coordinates,
 * get a popup offset and the world layer position added, and then pass to WorldMapToWorldUI. That
 * method goes from world-camera viewport to UI-camera screen to UI world space, and
 * WorldUIToWorldMap runs the reverse with a raycast. All instance methods read cameras, RootUI and
 * layers from the injected AppContext, and two of them share a lazily fetched Canvas.
 */
using Mivotix.Di;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.locations;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.ov.info;
using Brirerix.utils;
using System;
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.controller.utils;
using Brirerix.gui.comp.list;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.core {
    public class UIUtils {
        [Inject]
        public AppContext AppContext;

        /// <summary>
        /// Looked up by the model overload with the model's Info.ViewId, so the popup point and Z
        /// offset of the object's view are applied.
        /// </summary>
        [Inject]
        public ObjectViewInfoManager ObjectViewInfoManager;

        public UIUtils() {

        }

        // Преобразует 'мировые'кординаты в локальные cервнных корординат
        public Vector3 BrirerixObjectToWorldUI(BrirerixObjectModel model, string popupPointName = null) {
            // Uses the model's X and Y as grid cell coordinates, exactly like the cell overload.
            return BrirerixObjectToWorldUI(model.X, model.Y, ObjectViewInfoManager.get(model.Info.ViewId), popupPointName);
        }

        /// <summary>
        /// Without view info only the world layer offset is added, so the result is the projected
        /// cell point itself with no popup offset.
        /// </summary>
        public Vector3 BrirerixObjectToWorldUI(int cellX, int cellY, IObjectViewInfo objectViewInfo = null, string popupPointName = null) {
            Vector3 mapPoint = GameGrid.IsoCellToMapCoors(cellX, cellY);
            return BrirerixObjectToWorldUI(mapPoint, objectViewInfo, popupPointName);
        }

        /// <summary>
        /// Same as the cell overload but takes the cell and view info from the mediator.
        /// </summary>
        public Vector3 BrirerixObjectToWorldUI(BrirerixObjectMediatorBase mediator, string popupPointName = null) {
            Vector3 mapPoint = GameGrid.IsoCellToMapCoors(mediator.CellPosition);
            return BrirerixObjectToWorldUI(mapPoint, mediator.ViewInfo, popupPointName);
        }

        /// <summary>
        /// Shared end of all three public overloads; mapPoint is a copy, so the adjustments below
        /// never touch the caller's vector.
        /// </summary>
        private Vector3 BrirerixObjectToWorldUI(Vector3 mapPoint,
                IObjectViewInfo objectViewInfo = null, string popupPointName = null) {
            
            if(objectViewInfo!=null) {
                // The popup point is split between axes: x is added as is, y is added at half
                // weight to y and at 0.8660254 weight to z, and Z*0.01 is subtracted from y.
                // Example: popup point (2,4) with Z 10 gives x+2, y+1.9 and z+3.464.
                Vector2 popupPoint = objectViewInfo.GetPopupTarget().GetPopupPoint(popupPointName);
                mapPoint.x += popupPoint.x;
                mapPoint.y += popupPoint.y*0.5f-objectViewInfo.Z*0.01f;
                mapPoint.z += popupPoint.y*0.8660254f;
            }

            // Adds the position of the layer named "world" so the grid point is moved by that
            // layer's placement before projection.
            Transform layerTransform = AppContext.LayerManager.GetLayerTransform("world");
            mapPoint.x += layerTransform.position.x;
            mapPoint.y += layerTransform.position.y;
            mapPoint.z += layerTransform.position.z;


            Vector3 worldUIPoint = WorldMapToWorldUI(mapPoint);

            return worldUIPoint;
        }

        #region UI
        /// <summary>
        /// Measures ui relative to the RootUI rect. In full mode the element must lie completely
        /// inside. Otherwise the canvas rect is widened by the element's own size on each side,
        /// which is true whenever the element touches or overlaps the canvas on both axes. Example:
        /// canvas x -500..500 with an element 100 wide spanning 490..590 passes, but one spanning
        /// 560..660 fails.
        /// </summary>
        public bool StageContainsBounds(Transform ui, bool isFullOnStage = true) {
            RectTransform canvasParent = AppContext.RootUI.GetComponent<RectTransform>();
            Bounds tabBbounds = RectTransformUtility.CalculateRelativeRectTransformBounds(canvasParent, ui);
            if (isFullOnStage) {
                return canvasParent.rect.xMin <= tabBbounds.min.x && canvasParent.rect.xMax >= tabBbounds.max.x && canvasParent.rect.yMin <= tabBbounds.min.y && canvasParent.rect.yMax >= tabBbounds.max.y;
            } else {
                return canvasParent.rect.xMin - tabBbounds.size.x <= tabBbounds.min.x
                    && canvasParent.rect.xMax + tabBbounds.size.x >= tabBbounds.max.x
                    && canvasParent.rect.yMin - tabBbounds.size.y <= tabBbounds.min.y
                    && canvasParent.rect.yMax + tabBbounds.size.y >= tabBbounds.max.y;
            }
        }

        /// <summary>
        /// Transform.Find takes a direct child name or a slash-separated path. It returns null
        /// instead of throwing when nothing matches.
        /// </summary>
        public GameObject FindChild(GameObject obj, string childName) {
            var objChild = obj.transform.Find(childName);
            return objChild == null ? null : objChild.gameObject;
        }

        /// <summary>
        /// Returns zero when the mediator has no gameObject; otherwise the pivot position is
        /// projected by the UI camera into screen pixels.
        /// </summary>
        public Vector3 GetUIScreenPoistion(IUIMediator iui) {
            if (iui.gameObject == null) {
                return Vector3.zero;
            }
            RectTransform rectTransform = iui.gameObject.transform as RectTransform;
            return AppContext.UiCamera.WorldToScreenPoint(rectTransform.position);
        }

        //расчитывает на какую величину нужно подвинуть таббл чтобы вернуть его в начало экрана
        public Vector3 GetUIWorldDelta(IUIMediator mediator, Bounds objectBounds) {
            // Computes, in canvas units, how far a popup must move to stay on screen. Both canvas
            // and popup bounds are in screen pixels, and the pixel result is divided by the canvas
            // scaleFactor at the end. Example: a popup spanning x 900..1200 on a 1080 pixel wide
            // canvas gives xDelta -120, and with scaleFactor 2 the return x is -60.
            Bounds canvasBounds = GetCanvasScreenBounds();
            Bounds tabBounds = GetUIScreenBounds(mediator);

            //Если есть Б то будем работать, иначе нет смысла
            if (objectBounds.size != Vector3.zero) {
                // The object's world bounds are projected corner by corner; the lower of the two
                // screen y values is taken because projection can swap them.
                Vector3 objMinScr = AppContext.WorldCamera.WorldToScreenPoint(objectBounds.min);
                Vector3 objMaxScr = AppContext.WorldCamera.WorldToScreenPoint(objectBounds.max);
                //вычисление min объекта по оси y
                float minY = Mathf.Min(objMaxScr.y, objMinScr.y);
                //вычисление min таббла по оси y
                minY = Mathf.Min(minY, tabBounds.min.y);
                //Высота перекрывания A и Б
                float diffHeight = Mathf.Abs(tabBounds.min.y - minY);
                //Создания расширения вокруг Б
                tabBounds.extents = tabBounds.extents + Vector3.one * 30;
                // diffHeight is measured before the 30 unit padding, and the box is then extended
                // down by it. Example: popup y 400..500 and object bottom at 250 give diff 150;
                // padding makes it 370..530, and extension makes it 220..530.
                float tabY = tabBounds.min.y - diffHeight;
                float tabHeight = tabBounds.size.y + diffHeight;
                //Применения изменения к B
                tabBounds = new Bounds(new Vector3(tabBounds.center.x, tabY + tabHeight / 2f, tabBounds.center.z), new Vector3(tabBounds.size.x, tabHeight, tabBounds.size.z));
            }

            float xDelta;
            // A box whose min is at or right of zero can only overflow to the right, so the delta
            // is zero or negative. Otherwise it is pushed right by the amount it sits left of the
            // canvas.
            if (tabBounds.min.x >= 0) {
                xDelta = Math.Min(canvasBounds.max.x - tabBounds.max.x, 0);
            } else {
                xDelta = Math.Max(canvasBounds.min.x - tabBounds.min.x, 0);
            }

            float yDelta;
            // Same rule vertically: overflow at the top gives a negative delta, and a bottom below
            // zero gives a positive one.
            if (tabBounds.min.y >= 0) {
                yDelta = Math.Min(canvasBounds.max.y - tabBounds.max.y, 0);
            } else {
                yDelta = Math.Max(canvasBounds.min.y - tabBounds.min.y, 0);
            }

            // Canvas is fetched once and cached in _canvas, shared with GetUIScreenBounds.
            if (_canvas == null) {
                _canvas = AppContext.RootUI.GetComponent<Canvas>();
            }
            return new Vector2(xDelta / _canvas.scaleFactor, yDelta / _canvas.scaleFactor);
         }

        /// <summary>
        /// Screen pixel bounds of the canvas, from origin to rect size times scaleFactor. Example:
        /// a 540x960 rect at scaleFactor 2 gives 0..1080 by 0..1920.
        /// </summary>
        public Bounds GetCanvasScreenBounds() {
            var rt = AppContext.RootUI.GetComponent<RectTransform>();
            var canvas = AppContext.RootUI.GetComponent<Canvas>();
            var bounds = new Bounds {
                min = new Vector2(0, 0),
                max = new Vector2(rt.rect.width*canvas.scaleFactor, rt.rect.height*canvas.scaleFactor)
            };
            return bounds;
        }

        /// <summary>
        /// Filled on first use from RootUI by GetUIWorldDelta or GetUIScreenBounds and reused
        /// afterwards.
        /// </summary>
        private Canvas _canvas;

        /// <summary>
        /// Returns empty bounds for a mediator without a gameObject; otherwise it goes through
        /// GetTransformBounds.
        /// </summary>
        public Bounds GetUIBounds(IUIMediator iui) {
            if (iui.gameObject == null) {
                return new Bounds();
            }
            return GetTransformBounds(iui.gameObject.transform as RectTransform);
        }

        public Bounds GetUIBounds(GameObject iui) {
            if (iui == null) {
                return new Bounds();
            }
            return GetTransformBounds(iui.transform as RectTransform);
        }

        /// <summary>
        /// The rect size is scaled by the canvas local scale, and the corners are placed around the
        /// world position by the pivot. Example: width 200, scale 0.01, pivot x 0.5 and position x
        /// 10 give x from 9 to 11. Both corners are then projected to screen pixels. A
        /// non-RectTransform also yields empty bounds.
        /// </summary>
        public Bounds GetUIScreenBounds(IUIMediator iui) {
            if (iui.gameObject == null) {
                return new Bounds();
            }
            RectTransform rt = iui.gameObject.transform as RectTransform;
            if (rt == null)
                return new Bounds();

            if (_canvas == null) {
                _canvas = AppContext.RootUI.GetComponent<Canvas>();
            }
            var bounds = rt.rect;
            bounds.width *= _canvas.transform.localScale.x;
            bounds.height *= _canvas.transform.localScale.y;
            float minX;
            float minY;
            float maxX;
            float maxY;

            if (rt.pivot.x <= 0) {
                minX = rt.position.x;
            } else {
                minX = rt.position.x - bounds.width * rt.pivot.x;
            }

            if (rt.pivot.y <= 0) {
                minY = rt.position.y;
            } else {
                minY = rt.position.y - bounds.height * rt.pivot.y;
            }

            if (rt.pivot.x <= 0) {
                maxX = rt.position.x + bounds.width * (1 - rt.pivot.x);
            } else {
                maxX = rt.position.x + bounds.width * (1 - rt.pivot.x);
            }

            if (rt.pivot.y <= 0) {
                maxY = rt.position.y + bounds.height * (1 - rt.pivot.y);
            } else {
                maxY = rt.position.y + bounds.height * (1 - rt.pivot.y);
            }
     
            // Both corners keep the element's own z so the projection uses its depth.
            Vector3 min = AppContext.UiCamera.WorldToScreenPoint(new Vector3(minX, minY, rt.position.z));
            Vector3 max = AppContext.UiCamera.WorldToScreenPoint(new Vector3(maxX, maxY, rt.position.z));
            return new Bounds {
                min = min,
                max = max
            };
        }

        /// <summary>
        /// IUIMediator is checked before Component, so an object implementing both uses the
        /// mediator's gameObject. Any other IKeyObject gives null.
        /// </summary>
        public static GameObject GetGameObject(IKeyObject obj) {
            if (obj is IUIMediator) return ((IUIMediator)obj).gameObject;
            if (obj is Component) return ((Component)obj).gameObject;
            return null;
        }
        #endregion

        //получить ьоуды
        public Bounds GetTransformBounds(RectTransform tr) {
            // Centres the bounds on the world position and sizes them from the rect's width and
            // height in local units, ignoring pivot and scale.
            if (tr == null) {
                return new Bounds();
            }
            return new Bounds(tr.position, new Vector3(tr.rect.width, tr.rect.height, 0));
        }

        //возвращает центр экрана в локальных координаты сервера
        public Vector3 WorldUIScreenCenter() {
            // Because GetTransformBounds centres on the position, this is RootUI's world position.
            // A null reference gives zero.
            return !ReferenceEquals(AppContext.RootUI, null) ? GetTransformBounds(AppContext.RootUI.transform as RectTransform).center : Vector3.zero;
        }

        /// <summary>
        /// Example: RootUI at y 0 with a rect height of 1920 gives a drop point at y 960.
        /// </summary>
        public Vector3 DefaultDropPosition() {
            var rectTr = AppContext.RootUI.transform as RectTransform;
            return new Vector3(
                rectTr.position.x,
                rectTr.position.y + rectTr.rect.height / 2f,
                rectTr.position.z
            );
        }

        /// <summary>
        /// Each corner is projected on its own through WorldMapToWorldUI.
        /// </summary>
        public Bounds MapBoundsToUIBounds(Bounds bounds) {
            bounds.min = WorldMapToWorldUI(bounds.min);
            bounds.max = WorldMapToWorldUI(bounds.max);
            return bounds;
        }

        /// <summary>
        /// A map point goes to the world camera's viewport, then to the UI camera's screen, then
        /// back to world space. RootUI's z is passed as the depth to ScreenToWorldPoint.
        /// </summary>
        public Vector3 WorldMapToWorldUI(Vector3 mapWorldPoint) {
            Camera cameraDynamic = AppContext.WorldCamera;
            Camera cameraUi = AppContext.UiCamera;

            Vector3 itemInMapViewportPoint = cameraDynamic.WorldToViewportPoint(mapWorldPoint);
            Vector3 itemInScreenPoint = cameraUi.ViewportToScreenPoint(itemInMapViewportPoint);

            itemInScreenPoint.z = AppContext.RootUI.transform.position.z;

            Vector3 worldPoint = cameraUi.ScreenToWorldPoint(itemInScreenPoint);
            return worldPoint;
        }

        /// <summary>
        /// The UI point is turned into a world-camera ray through the same viewport position and
        /// cast at TouchPlainCollider up to 100000 units. The hit point is used when there is one,
        /// or else the viewport point is unprojected directly. Either result is returned relative
        /// to WorldLayer's position.
        /// </summary>
        public Vector3 WorldUIToWorldMap(Vector3 worldUI) {
            Camera cameraDynamic = AppContext.WorldCamera;
            Camera cameraUi = AppContext.UiCamera;
            Vector3 tileMapPos = AppContext.WorldLayer.transform.position;

            Vector3 itemInScreenPoint = cameraUi.WorldToScreenPoint(worldUI);
            Vector3 itemInMapViewportPoint = cameraUi.ScreenToViewportPoint(itemInScreenPoint);
            Ray rayToWorldTexture = cameraDynamic.ViewportPointToRay(itemInMapViewportPoint);

            RaycastHit hit;
            if (AppContext.TouchPlainCollider.Raycast(rayToWorldTexture, out hit, 100000)) {
                return hit.point - tileMapPos;
            }
            Vector3 itemInMapWorldPoint = cameraDynamic.ViewportToWorldPoint(itemInMapViewportPoint);
            return itemInMapWorldPoint - tileMapPos;
        }

        #region DND
        /// <summary>
        /// Returns null both when the child is missing and when it lacks the component; objChild is
        /// tested with Unity's bool conversion.
        /// </summary>
        public TComp FindComponentInChild<TComp>(GameObject obj, string childName) where TComp : Component {
            var child = obj.transform.Find(childName);
            var objChild = child==null ? null : child.gameObject;
            
            if (objChild) {
                return objChild.GetComponent<TComp>();
            }
            return null;
        }

        /// <summary>
        /// Adds a CanvasGroup when missing and changes only its alpha. A hidden object keeps its
        /// interactable and raycast settings; SetUiObjectInteractive handles interactable.
        /// </summary>
        public static void SetUiObjectVisible(GameObject uiObject, bool visible) {
            if (uiObject == null) return;

            CanvasGroup cg = uiObject.GetComponent<CanvasGroup>();
            if (cg == null) cg = uiObject.AddComponent<CanvasGroup>();
            cg.alpha = visible ? 1: 0f;
        }

        /// <summary>
        /// Sets only interactable on a CanvasGroup, adding one if needed, and leaves alpha alone.
        /// </summary>
        public static void SetUiObjectInteractive(GameObject uiObject, bool interactive){
             if (uiObject == null) return;

            CanvasGroup cg = uiObject.GetComponent<CanvasGroup>();
            if (cg == null) cg = uiObject.AddComponent<CanvasGroup>();
            cg.interactable = interactive;
        }

        // получить прямоугольник RectTransform в Rect в экранных координатах
        public Rect ToScreenRect(RectTransform rectTransform) {
            // The local rect corners are moved to world space and projected to screen pixels. The
            // position is the projected min corner, and the size is absolute so a flipped
            // transform still gives a positive size.
            var rect = rectTransform.rect;

            var pos = AppContext.UiCamera.WorldToViewportPoint(rectTransform.TransformPoint(rect.min));
            var min = AppContext.UiCamera.ViewportToScreenPoint(pos);
            pos = AppContext.UiCamera.WorldToViewportPoint(rectTransform.TransformPoint(rect.max));
            var max = AppContext.UiCamera.ViewportToScreenPoint(pos);

            return new Rect {
                position = new Vector2(min.x, min.y),
                size = new Vector2(Math.Abs(max.x - min.x), Math.Abs(max.y - min.y))
            };
        }

        // ПОЛУЧИТЬ ПОЗИЦИЮ
        public Vector2 GetDndPosition(RectTransform rectTransform) {
            // Projects the transform's world position to screen pixels, then converts that point
            // into local coordinates of the "DragAndDrop" layer.
            var p1 = rectTransform.position;
            var pos = AppContext.UiCamera.WorldToViewportPoint(p1);
            var mousePos = AppContext.UiCamera.ViewportToScreenPoint(pos);
            var lt = AppContext.LayerManager.GetLayerTransform("DragAndDrop") as RectTransform;
            Vector2 localPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(lt, mousePos, AppContext.UiCamera, out localPoint);

            return localPoint;
        }

        /// <summary>
        /// Returns one slot per model in the same order as comp.GetRenderer(i), so indices line up.
        /// Null models leave null slots. Example: models [a, null, b] give [node a, null, node b].
        /// </summary>
        public DndNode<T>[] GetDndNodes<T>(List<T> models, IListViewComp comp) {
            DndNode<T>[] nodes = new DndNode<T>[models.Count];
            for (int i = 0, n = nodes.Length; i < n; i++) {
                T model = models[i];
                if (model == null) continue;
                GameObject nd = comp.GetRenderer(i);
                RectTransform nrt = nd.transform as RectTransform;
                Rect nRect = ToScreenRect(nrt);
                nodes[i] = new DndNode<T>() {
                    Model = model,
                    ScreenRect = nRect,
                    Transform = nrt
                };
            }
            return nodes;
        }
        #endregion
    }
}
