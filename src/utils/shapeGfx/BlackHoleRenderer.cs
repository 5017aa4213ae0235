/*
 * Draws a UI mesh that covers the canvas in FillColor except for a circular hole at Center. A flat
 * band runs from the canvas border in to Radius, then a ring runs to InnerRadius with vertex
 * colours blending from FillColor to GradientColor, and nothing is drawn inside InnerRadius.
 * Update also runs in edit mode and once from Start. It finds the ancestor Canvas and compares
 * cached copies of the screen size, scale factor and public fields, returning early when they
 * match. Otherwise it refills reused lists, loads them into one Mesh and hands that to the
 * CanvasRenderer.
 */
using System;
using System.Collections.Generic;
using Brirerix.unityExt;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.utils.shapeGfx
{
    [ExecuteInEditMode]
    public class BlackHoleRenderer : MonoBehaviour
    {
        /// <summary>
        /// Degrees between spokes for each Quality index; every entry divides 360, so the spokes
        /// close evenly. Index 8 gives 40 degrees and 9 spokes, index 19 gives 2 degrees and 180
        /// spokes.
        /// </summary>
        private static readonly int[] _QUALITY_ANGLES = new int[] { 90, 72, 60, 45, 40, 36, 30, 24, 20, 18, 15, 12, 10, 9, 8, 6, 5, 4, 3, 2 };
        public int Quality = 8;
        public Color32 FillColor = new Color32(0, 0, 0, 153);
        public Color32 GradientColor = new Color32(0, 0, 0, 4);
        public Vector2 Center = new Vector2(300, 300);
        public float Radius = 150;
        public float InnerRadius = 100;

        /// <summary>
        /// Values from the last rebuild, compared in Update to skip unchanged frames; _center holds
        /// Center already divided by the scale factor, while the radii are stored unscaled.
        /// </summary>
        private Color32 _fillColor;
        private Color32 _gradientColor;
        private Vector2 _center;
        private float _radius;
        private float _innerRadius;

        private Canvas _canvas;
        private int _screenWidth;
        private int _screenHeight;
        private float _scaleFactor;

        private int _currentQuality = -1;

        private CanvasRenderer _canvasRenderer;
        private Material _material;
        private Mesh _mesh;

        private readonly List<Vector3> _verticesList = new List<Vector3>(135);
        private readonly List<Color32> _colorsList = new List<Color32>(135);
        private readonly List<int> _indicesList = new List<int>(540);

        public static int MAX_QUALITY
        {
            get { return _QUALITY_ANGLES.Length - 1; }
        }

        
        private void Start()
        {
            Update();
        }

        /// <summary>
        /// Cached values are kept, so Update's early-return check still compares against the values
        /// last drawn rather than forcing a redraw.
        /// </summary>
        public void Clear()
        {
            if (_canvasRenderer != null)
            {
                _canvasRenderer.Clear();
            }

            if (_mesh != null)
            {
                _mesh.Clear();
            }

            if (_verticesList != null)
            {
                _verticesList.Clear();
            }
            
            if (_colorsList != null)
            {
                _colorsList.Clear();
            }
            
            if(_indicesList != null)
            {
                _indicesList.Clear();
            }
        }

        /// <summary>
        /// Centres the ring on radius r with total thickness width: r = 120 and width = 40 give
        /// InnerRadius 100 and Radius 140.
        /// </summary>
        public void TargetRadius(float r, float width)
        {
            InnerRadius = r - width / 2;
            Radius = r + width / 2;
        }

        private void Update()
        {
            // Without an ancestor Canvas nothing is drawn, and the search repeats on the next
            // frame.
            if (_canvas == null)
            {
                _canvas = GetCanvas(gameObject);
                if (_canvas == null)
                {
                    return;
                }
            }

            // Floats are compared with Mathf.Approximately, so tiny drifts do not trigger a
            // rebuild.
            if (_screenWidth == Screen.width && _screenHeight == Screen.height && Mathf.Approximately(_scaleFactor, _canvas.scaleFactor) &&
                _currentQuality == Quality && _fillColor.Equals(FillColor) && _gradientColor.Equals(GradientColor) &&
                Mathf.Approximately(_center.x, Center.x) && Mathf.Approximately(_center.y, Center.y) &&
                Mathf.Approximately(_radius, Radius) &&
                Mathf.Approximately(_innerRadius, InnerRadius)) return;


            _screenWidth = Screen.width;
            _screenHeight = Screen.height;
            _scaleFactor = _canvas.scaleFactor;
            _currentQuality = Quality;
            
            _fillColor = FillColor;
            _gradientColor = GradientColor;
            _center = Center / _scaleFactor;
            _radius = Radius;
            _innerRadius = InnerRadius;

            int qualityIdx = Mat.clamp(_currentQuality, 0, MAX_QUALITY);
            
            // Fetched on each rebuild and added if missing, so the object needs no CanvasRenderer
            // set up beforehand.
            _canvasRenderer = gameObject.GetComponent<CanvasRenderer>();
            if (_canvasRenderer == null)
            {
                _canvasRenderer = gameObject.AddComponent<CanvasRenderer>();
            }

            if (_material == null)
            {
                _material = new Material(Shader.Find("Sprites/Default"));
            }

            _canvasRenderer.Clear();
            _canvasRenderer.SetMaterial(_material, null);

            if (_mesh == null)
            {
                _mesh = new Mesh();
            }

            // Clearing first drops the old triangles, so assigning a smaller vertex array below
            // cannot leave indices past its end.
            _mesh.Clear();

            int step = _QUALITY_ANGLES[qualityIdx];
            float width = _screenWidth / _scaleFactor;
            float height = _screenHeight / _scaleFactor;
            // Square around the hole with a 50-unit margin: Center (300,300) at scale 1 and Radius
            // 150 give x = y = 100 and side 400.
            Rect fitRect = new Rect(_center.x - (_radius + 50), _center.y - (_radius + 50), (_radius + 50) * 2, (_radius + 50) * 2);
            
            Rect canvasRect = new Rect(0, 0, width, height);
            
            _verticesList.Clear();
            _colorsList.Clear();
            _indicesList.Clear();

            // When that square misses the canvas, one quad of two triangles (0-1-2 and 1-2-3)
            // covers the whole canvas in FillColor and the method stops.
            if (!canvasRect.IntersectsWith(fitRect))  // Клипим все
            {
                _colorsList.Add(_fillColor);
                _colorsList.Add(_fillColor);
                _colorsList.Add(_fillColor);
                _colorsList.Add(_fillColor);
                
                _verticesList.Add(new Vector3(canvasRect.x, canvasRect.y));
                _verticesList.Add(new Vector3(canvasRect.xMax, canvasRect.y));
                _verticesList.Add(new Vector3(canvasRect.x, canvasRect.yMax));
                _verticesList.Add(new Vector3(canvasRect.xMax, canvasRect.yMax));
                
                _indicesList.Add(0);
                _indicesList.Add(1);
                _indicesList.Add(2);
                
                _indicesList.Add(1);
                _indicesList.Add(2);
                _indicesList.Add(3);
                
                _mesh.vertices = _verticesList.ToArray();
                _mesh.colors32 = _colorsList.ToArray();
                _mesh.triangles = _indicesList.ToArray();
                
                _canvasRenderer.SetMesh(_mesh);
                return;
            }
            
            // GetOuterVertex projects spokes onto this rectangle, so after Merge with fitRect the
            // border points lie on the combined rect rather than the bare canvas.
            canvasRect = canvasRect.Merge(fitRect);
            
            Vector3 centerVertex = new Vector3(_center.x, _center.y, 0);

            int j = 0;

            // Each spoke adds vertices 3j, 3j+1 and 3j+2: the border point, the point at Radius
            // and the point at InnerRadius, coloured FillColor, FillColor and GradientColor.
            for (int i = 0; i < 360; i += step)
            {
                Mat.NormalVector2 normal = Mat.GetNormalVector(i - 90);

                _colorsList.Add(_fillColor);
                _colorsList.Add(_fillColor);
                _colorsList.Add(_gradientColor);

                _verticesList.Add(GetOuterVertex(normal, centerVertex, canvasRect));
                _verticesList.Add(centerVertex + new Vector3(normal.x * _radius, normal.y * _radius, 0));
                _verticesList.Add(centerVertex + new Vector3(normal.x * _innerRadius, normal.y * _innerRadius, 0));

                j++;
            }

            // Joins spoke i with the next, the last wrapping to spoke 0: two triangles fill the
            // band between border and Radius, two fill the ring to InnerRadius. With 9 spokes,
            // spoke 8 pairs vertices 24 to 26 with 0 to 2.
            for (int i = 0; i < j; i++)
            {
                int p1 = i * 3;
                int p2 = p1 + 1;
                int p3 = p1 + 2;

                int next = i + 1 < j ? (i + 1) * 3 : 0;

                int p4 = next;
                int p5 = p4 + 1;
                int p6 = p4 + 2;

                _indicesList.Add(p1);
                _indicesList.Add(p2);
                _indicesList.Add(p4);

                _indicesList.Add(p2);
                _indicesList.Add(p4);
                _indicesList.Add(p5);

                _indicesList.Add(p2);
                _indicesList.Add(p3);
                _indicesList.Add(p5);

                _indicesList.Add(p3);
                _indicesList.Add(p5);
                _indicesList.Add(p6);
            }

            // Straight edges between border points on different sides of the rectangle cut off its
            // corner; this pass adds that corner as a vertex with one triangle to cover it.
            for (int i = 0, n = _verticesList.Count; i < n; i += 3)
            {
                int p1 = i;
                int p2 = i + 3 < n ? i + 3 : 0;

                Vector3 v1 = _verticesList[p1];
                Vector3 v2 = _verticesList[p2];

                if (Mat.isEqual(v1.x, v2.x, 0.1f) || Mat.isEqual(v1.y, v2.y, 0.1f)) continue;

                Vector3 tmp = Vector3.zero;

                // The corner follows from the signs of the differences: v1 (0,50) and v2 (40,0)
                // take the fourth branch, giving (v1.x, v2.y) = (0,0).
                if (v2.x > v1.x && v2.y > v1.y)
                {
                    tmp = new Vector3(v2.x, v1.y, 0);
                }
                else if (v2.x < v1.x && v2.y > v1.y)
                {
                    tmp = new Vector3(v1.x, v2.y);
                }
                else if (v2.x < v1.x && v2.y < v1.y)
                {
                    tmp = new Vector3(v2.x, v1.y);
                }
                else if (v2.x > v1.x && v2.y < v1.y)
                {
                    tmp = new Vector3(v1.x, v2.y);
                }
                else
                {
                    continue;
                }

                // The new vertex index is the count before it is added; FillColor matches the
                // surrounding band.
                int newPoint = _verticesList.Count;

                _verticesList.Add(tmp);
                _colorsList.Add(_fillColor);
                _indicesList.Add(p1);
                _indicesList.Add(p2);
                _indicesList.Add(newPoint);
            }

            _mesh.vertices = _verticesList.ToArray();
            _mesh.colors32 = _colorsList.ToArray();
            _mesh.triangles = _indicesList.ToArray();

            _canvasRenderer.SetMesh(_mesh);
        }

        /// <summary>
        /// Tests rad, the normal scaled to 10000 units, from centerPoint against the y, xMax, yMax
        /// and x edges of containingRect in that order and returns the first intersection. Each
        /// edge is lengthened by one unit at both ends so a direction through a corner still meets
        /// one. With no hit the result is Vector3.zero.
        /// </summary>
        private static Vector3 GetOuterVertex(Mat.NormalVector2 normal, Vector2 centerPoint,
            Rect containingRect)
        {
            Vector2 rad = new Vector2(normal.x * 10000.0f, normal.y * 10000.0f);

            Vector2 xOffset = new Vector2(1, 0);
            Vector2 yOffset = new Vector2(0, 1);

            Vector2 topLeft = new Vector2(containingRect.x, containingRect.y);
            Vector2 topRight = new Vector2(containingRect.xMax, containingRect.y);
            Vector2 bottomRight = new Vector2(containingRect.xMax, containingRect.yMax);
            Vector2 bottomLeft = new Vector2(containingRect.x, containingRect.yMax);

            if (Mat.CheckLinesIntersect(centerPoint, rad, topLeft - xOffset, topRight + xOffset))
            {
                return Mat.GetLinesIntersectionPoint(centerPoint, rad, topLeft - xOffset, topRight + xOffset);
            }

            if (Mat.CheckLinesIntersect(centerPoint, rad, topRight - yOffset, bottomRight + yOffset))
            {
                return Mat.GetLinesIntersectionPoint(centerPoint, rad, topRight - yOffset, bottomRight + yOffset);
            }

            if (Mat.CheckLinesIntersect(centerPoint, rad, bottomLeft - xOffset, bottomRight + xOffset))
            {
                return Mat.GetLinesIntersectionPoint(centerPoint, rad, bottomLeft - xOffset,
                    bottomRight + xOffset);
            }

            if (Mat.CheckLinesIntersect(centerPoint, rad, topLeft - yOffset, bottomLeft + yOffset))
            {
                return Mat.GetLinesIntersectionPoint(centerPoint, rad, topLeft - yOffset, bottomLeft + yOffset);
            }

            return Vector3.zero;
        }

        /// <summary>
        /// Returns the first Canvas on g or an ancestor, or null once the root has none.
        /// </summary>
        private Canvas GetCanvas(GameObject g)
        {
            while(true)
            {
                Canvas canvas = g.GetComponent<Canvas>();
                if(canvas != null) return canvas;
                if(g.transform.parent == null) return null;
                g = g.transform.parent.gameObject;
            }
        }
    }
}
