/*
 * Recenters the game world on an object's grid cell and reports the outcome through
 * GameWorldSignals.OnObjectFocusComplete. The caller runs Init and then execute. execute computes
 * the world position that puts the object's map point under the world center point. With smart
 * focus it may finish at once, when the object already fits on screen; CanSkipExecute projects the
 * object's bounds for that test. Otherwise it clears the move tween in slot 0 and either jumps to
 * the position or tweens there over 0.5 seconds, completing from the tween callbacks.
 */
using System;
using Glib.utils.commands;
using Brirerix.locations;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.inputs.cmds
{
    // Token: 0x02001637 RID: 5687
    public class CmdFocusOnGameObject : ICommand
    {
        // Token: 0x0400B6F1 RID: 46833
        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        // Token: 0x0400B6F2 RID: 46834
        [Inject]
        public GameWorldSignals GameWorldSignals;

        // Token: 0x0400B6F3 RID: 46835
        [Inject]
        public ILocationModule LocationModule;

        // Token: 0x0400B6F4 RID: 46836
        [Inject]
        public AppContext AppContext;

        // Token: 0x0400B6F5 RID: 46837
        private BrirerixObjectModel _objectModel;

        // Token: 0x0400B6F6 RID: 46838
        private bool _smartFocus;

        // Token: 0x0400B6F7 RID: 46839
        private readonly Vector3[] TmpVertices = new Vector3[8];

        // Token: 0x0400B6F8 RID: 46840
        private bool _useTween;

        // Token: 0x0400B6F9 RID: 46841
        public ICommand Init(BrirerixObjectModel objectModel, bool useTween, bool smartFocus)
        {
            this._objectModel = objectModel;
            this._useTween = useTween;
            this._smartFocus = smartFocus;
            return this;
        }

        // Token: 0x0600B98D RID: 47501 RVA: 0x0011050E File Offset: 0x0010E70E
        private void Complete(bool status)
        {
            // The model reference is cleared before dispatch, so the command holds no model once
            // it has reported; listeners still receive the model and the success flag.
            BrirerixObjectModel objectModel = this._objectModel;
            this._objectModel = null;
            this.GameWorldSignals.OnObjectFocusComplete.dispatch(objectModel, status);
        }

        // Token: 0x0600B98E RID: 47502 RVA: 0x00110530 File Offset: 0x0010E730
        public void execute()
        {
            Vector3 worldCenterPoint = this.GameWorldInteractive.GetWorldCenterPoint();
            Vector3 vector = GameGrid.IsoCellToMapCoors((float)this._objectModel.X, (float)this._objectModel.Y);
            Vector3 vector2 = worldCenterPoint - vector;
            // Shifting the world by (center − object point) moves the object onto the center; e.g.
            // center (0,0,0), object at (3,0,5), world at (10,0,10) gives target (7,0,5).
            Vector3 vector3 = this.GameWorldInteractive.GetWorldPosition() + vector2;
            // The target is computed first but is unused when the smart-focus skip applies; that
            // path reports success without moving.
            if (this._smartFocus && this.CanSkipExecute())
            {
                this.Complete(true);
                return;
            }
            // Slot 0 is the move slot the other camera-move commands here use; if its current
            // tween cannot be killed, the focus is reported as failed and nothing moves.
            if (!this.GameWorldInteractive.KillGameWorldTween(0))
            {
                this.Complete(false);
                return;
            }
            if (this._useTween)
            {
                GameWorldMoveTween gameWorldMoveTween = new GameWorldMoveTween(this.GameWorldInteractive, vector3, 0.5f);
                gameWorldMoveTween.OnComplete = new Action<IGameWorldTween>(this.OnTweenComplete);
                gameWorldMoveTween.OnCancel = new Action<IGameWorldTween>(this.OnTweenCancel);
                this.GameWorldInteractive.SetGameWorldMoveTween(0, gameWorldMoveTween);
                gameWorldMoveTween.Start();
                return;
            }
            // Without a tween the jump is immediate, so success is dispatched synchronously within
            // execute.
            this.GameWorldInteractive.SetWorldPosition(vector3);
            this.Complete(true);
        }

        // Token: 0x0600B98F RID: 47503 RVA: 0x00110600 File Offset: 0x0010E800
        private bool CanSkipExecute()
        {
            // An object with no mediator in the current location has no view to measure, so smart
            // focus falls back to a real move.
            BrirerixObjectMediator mediator = this.LocationModule.Current.GetMediator(this._objectModel.Uid);
            if (mediator == null)
            {
                return false;
            }
            Bounds bounds = BrirerixObjectUtils.GetBounds(mediator.ViewComponents);
            // Bounds near zero on all three axes give nothing to project, so the object is treated
            // as not visible.
            if (Mat.isEqual(bounds.size.x, 0f))
            {
                if (Mat.isEqual(bounds.size.y, 0f))
                {
                    if (Mat.isEqual(bounds.size.z, 0f))
                    {
                        return false;
                    }
                }
            }
            // The eight corners of the axis-aligned box are projected so that the screen-space
            // extent covers the whole box whatever the camera angle.
            this.TmpVertices[0] = new Vector3(bounds.min.x, bounds.min.y, bounds.min.z);
            this.TmpVertices[1] = new Vector3(bounds.max.x, bounds.min.y, bounds.min.z);
            this.TmpVertices[2] = new Vector3(bounds.min.x, bounds.max.y, bounds.min.z);
            this.TmpVertices[3] = new Vector3(bounds.max.x, bounds.max.y, bounds.min.z);
            this.TmpVertices[4] = new Vector3(bounds.min.x, bounds.min.y, bounds.max.z);
            this.TmpVertices[5] = new Vector3(bounds.max.x, bounds.min.y, bounds.max.z);
            this.TmpVertices[6] = new Vector3(bounds.min.x, bounds.max.y, bounds.max.z);
            this.TmpVertices[7] = new Vector3(bounds.max.x, bounds.max.y, bounds.max.z);
            // Large sentinels start the 2D min/max accumulation in world-camera viewport space.
            Vector2 vector = new Vector2(100000f, 100000f);
            Vector2 vector2 = new Vector2(-100000f, -100000f);
            for (int i = 0; i < 8; i++)
            {
                Vector3 vector3 = this.AppContext.WorldCamera.WorldToViewportPoint(this.TmpVertices[i]);
                // Depth is dropped; only x and y feed the min/max.
                vector3.z = 0f;
                if (vector3.x < vector.x)
                {
                    vector.x = vector3.x;
                }
                if (vector3.y < vector.y)
                {
                    vector.y = vector3.y;
                }
                if (vector3.x > vector2.x)
                {
                    vector2.x = vector3.x;
                }
                if (vector3.y > vector2.y)
                {
                    vector2.y = vector3.y;
                }
            }
            // This catches corners that never replaced the sentinels, for example NaN coordinates,
            // where every comparison is false.
            if (vector.x > vector2.x || vector.y > vector2.y)
            {
                return false;
            }
            RectTransform rectTransform = this.AppContext.RootUI.transform as RectTransform;
            if (rectTransform == null)
            {
                return false;
            }
            Rect rect = rectTransform.rect;
            // The point is inset 100 units horizontally and 200 vertically from the root UI's half
            // size, converted to world space and then to UI-camera viewport; e.g. a 1080×1920 rect
            // gives local (440, 760).
            Vector3 vector4 = this.AppContext.UiCamera.WorldToViewportPoint(this.AppContext.RootUI.transform.TransformPoint(new Vector2(rect.width * 0.5f - 100f, rect.height * 0.5f - 200f)));
            Vector3 vector5 = this.AppContext.UiCamera.WorldToViewportPoint(this.AppContext.RootUI.transform.TransformPoint(new Vector2(-rect.width * 0.5f + 100f, -rect.height * 0.5f + 200f)));
            // Unity's Rect(Vector2, Vector2) constructor takes vector5 as position and vector4 as
            // size, dropping z.
            rect = new Rect(vector5, vector4);
            // Both extremes of the object's projected box must lie inside the rect for the focus
            // to be skipped.
            return rect.Contains(vector) && rect.Contains(vector2);
        }

        // Token: 0x0600B990 RID: 47504 RVA: 0x0011062E File Offset: 0x0010E82E
        private void OnTweenCancel(IGameWorldTween tween)
        {
            this.Complete(false);
        }

        // Token: 0x0600B991 RID: 47505 RVA: 0x00110638 File Offset: 0x0010E838
        private void OnTweenComplete(IGameWorldTween tween)
        {
            // The finished tween is removed from slot 0 before success is reported.
            this.GameWorldInteractive.RemoveGameWorldTween(0, tween);
            this.Complete(true);
        }
    }
}
