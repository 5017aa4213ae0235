/*
 * Resizes its RectTransform every frame, in the editor too, to the box spanned by its direct
 * children, clamped between the min and max sizes. It also copies the result to a LayoutElement
 * when one is present. getChildsRect measures the children and _fit turns those bounds into a
 * size. References are fetched in both Start and OnEnable, so they are ready again after a
 * re-enable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp {
    [ExecuteInEditMode]
    public class ContentSizeFitterHeavy : MonoBehaviour {
        private RectTransform _transform;
        private LayoutElement _layoutElement;

        [SerializeField] private int minWidth;
        [SerializeField] private int minHeight;
        [SerializeField] private int maxWidth = int.MaxValue;
        [SerializeField] private int maxHeight = int.MaxValue;

        void Start() {
            _transform = gameObject.GetComponent<RectTransform>();
            _layoutElement = gameObject.GetComponent<LayoutElement>();
        }

        void Update() {
            if (_transform != null) {
                _fit(_transform);
            }
        }

        void OnEnable() {
            _transform = gameObject.GetComponent<RectTransform>();
            _layoutElement = gameObject.GetComponent<LayoutElement>();
        }

        private void _fit(RectTransform rectTransform) {
            if (rectTransform != null) {
                Rect childRect = getChildsRect(rectTransform.gameObject);

                // The Rect carries edges, not a size: x is the left edge, y the top, width the
                // right edge and height the bottom, so these subtractions give the span. A 100x50
                // child centred at the origin with pivot 0.5 gives 50-(-50)=100 and 25-(-25)=50.
                float width = childRect.width - childRect.x;
                float height = childRect.y - childRect.height;

                width = Math.Max(minWidth, Math.Min(width, maxWidth));
                height = Math.Max(minHeight, Math.Min(height, maxHeight));

                rectTransform.sizeDelta = new Vector2(width, height);

                if (_layoutElement != null) {
                    _layoutElement.preferredWidth = width;
                    _layoutElement.preferredHeight = height;
                }
            }
        }

        private static Rect getChildsRect(GameObject prt) {
            // int.MinValue marks an edge that is not yet set. Every direct child must be a
            // RectTransform, because the foreach casts each one. With no children, all four edges
            // stay at int.MinValue, both spans come out 0, and the size falls back to minWidth and
            // minHeight.
            Vector2 minRegion = new Vector2(int.MinValue, int.MinValue);
            Vector2 maxRegion = new Vector2(int.MinValue, int.MinValue);

            if (prt != null) {
                foreach (RectTransform child in prt.transform) {
                    float minX = child.localPosition.x - child.rect.width * child.pivot.x;
                    float maxX = child.localPosition.x + child.rect.width * (1 - child.pivot.x);

                    float maxY = child.localPosition.y + child.rect.height * (1 - child.pivot.y);
                    float minY = child.localPosition.y - child.rect.height * child.pivot.y;

                    minRegion.x = minRegion.x > int.MinValue ? Math.Min(minX, minRegion.x) : minX;
                    minRegion.y = minRegion.y > int.MinValue ? Math.Max(maxY, minRegion.y) : maxY;
                    maxRegion.x = maxRegion.x > int.MinValue ? Math.Max(maxX, maxRegion.x) : maxX;
                    maxRegion.y = maxRegion.y > int.MinValue ? Math.Min(minY, maxRegion.y) : minY;
                }
            }

            return new Rect(minRegion.x, minRegion.y, maxRegion.x, maxRegion.y);
        }
    }
}
