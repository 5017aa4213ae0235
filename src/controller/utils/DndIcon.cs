/*
 * Builds a standalone drag icon: a new GameObject with a CompImage for the given asset link,
 * scaled to match an optional source RectTransform and placed on the "DragAndDrop" UI layer. Init
 * must run before SetIconPosition, which moves the icon within its parent, and Dispose destroys
 * the object and drops the references.
 */
using System;
using Brirerix.confs.addrInfo;
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using UnityEngine;

namespace Brirerix.controller.utils
{
    [Obsolete]
    public class DndIcon
    {
        [Mivotix.Di.Inject] public UILayerManager UiLayerManager;

        private GameObject _gameObject;
        private CompImage _compImage;

        public DndIcon()
        {
        }

        public void SetIconPosition(Vector2 p)
        {
            _gameObject.transform.localPosition = new Vector3(p.x, p.y, 0);
        }

        public void Init(AssetLink iconName, RectTransform sourceIconTransform = null)
        {
            _gameObject = new GameObject("DndIcon");

            _compImage = _gameObject.AddComponent<CompImage>();
            _compImage.Validate(iconName);

            float scaleX = 1;
            float scaleY = 1;

            if (sourceIconTransform != null)
            {
                // The scale is the width and height of the source's world-space corner bounding
                // box divided by 100; for corners spanning x 10 to 60 and y 0 to 25, scaleX is 0.5
                // and scaleY is 0.25.
                Vector3[] corners = new Vector3[4];
                sourceIconTransform.GetWorldCorners(corners);

                float minX = Int32.MaxValue;
                float minY = Int32.MaxValue;
                float maxX = Int32.MinValue;
                float maxY = Int32.MinValue;

                for (int i = 0; i < 4; i++)
                {
                    Vector3 corner = corners[i];
                    if (corner.x < minX)
                        minX = corner.x;
                    if (corner.y < minY)
                        minY = corner.y;
                    if (corner.x > maxX)
                        maxX = corner.x;
                    if (corner.y > maxY)
                        maxY = corner.y;
                }

                scaleX = (maxX - minX) / 100f;
                scaleY = (maxY - minY) / 100f;
            }

            _gameObject.transform.localScale = new Vector3(scaleX, scaleY, 1);

            RectTransform dndLayerTransform = UiLayerManager.GetLayerTransform("DragAndDrop") as RectTransform;
            // SetParent without worldPositionStays keeps the world transform, so the scale set
            // above acts as world scale and the local scale is adjusted for the layer.
            _gameObject.transform.SetParent(dndLayerTransform);
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_gameObject);
            _gameObject = null;
            _compImage = null;
        }
    }
}
