/*
 * Describes one quad in map space as four 2D positions (map x and z) and four vertex colors, which
 * QuadsGroup copies into a mesh. Corners go in the order origin, +width, +height, +width+height,
 * and QuadsGroup splits them into two triangles in that order.
 */
using UnityEngine;

namespace Brirerix.utils.shapeGfx
{
	public class QuadModel
	{
		public Vector2[] Vertices = new Vector2[] 
		{ 
			new Vector2(), new Vector2(), new Vector2(), new Vector2()
		};

		public Color32[] Colors = new Color32[]
		{
			new Color32(255, 255, 255, 255),
			new Color32(255, 255, 255, 255),
			new Color32(255, 255, 255, 255),
			new Color32(255, 255, 255, 255),
		};

		public Color32 Color
		{
			get
			{
				// Reads corner 0 only, so after per-vertex colors are set it may not match the
				// other corners.
				return Colors[0];
			}

			set
			{
				Colors[0] = value;
				Colors[1] = value;
				Colors[2] = value;
				Colors[3] = value;
			}
		}

		public void SetVertexColor(int vertexId, Color32 color)
		{
			Colors[vertexId] = color;
		}

		public void SetVertexPosition(int vertexId, float x, float y)
		{
			Vertices[vertexId].x = x;
			Vertices[vertexId].y = y;
		}

		public void SetupIsoVertices(float cellX, float cellY, float objectWidth, float objectHeight)
		{
			// Each cell corner goes through IsoCellToMapCoors, and the y of the result is dropped.
			Vector3 point1 = Brirerix.locations.GameGrid.IsoCellToMapCoors(cellX + 0, cellY + 0);
			Vector3 point2 = Brirerix.locations.GameGrid.IsoCellToMapCoors(cellX + objectWidth, cellY + 0);
			Vector3 point3 = Brirerix.locations.GameGrid.IsoCellToMapCoors(cellX + 0, cellY + objectHeight);
			Vector3 point4 = Brirerix.locations.GameGrid.IsoCellToMapCoors(cellX + objectWidth, cellY + objectHeight);

			SetVertexPosition(0, point1.x, point1.z);
			SetVertexPosition(1, point2.x, point2.z);
			SetVertexPosition(2, point3.x, point3.z);
			SetVertexPosition(3, point4.x, point4.z);
		}

		public void SetVertexIsoPosition(int vertexId, int cellX, int cellY)
		{
			Vector3 point = Brirerix.locations.GameGrid.IsoCellToMapCoors((float)cellX, (float)cellY);
			SetVertexPosition(vertexId, point.x, point.z);
		}

		public void SetupIsoLine(float cellX0, float cellY0, float cellX1, float cellY1, float lineThickness)
		{
			// The line is widened across its direction. A constant-x line from (2,0) to (2,5) with
			// thickness 0.08 becomes the rectangle x 1.96..2.04, y 0..5.
			float halfThickness = lineThickness * 0.5f;

			// Any line whose x ends differ is treated as constant-y and widened in y.
			if (Mat.isEqual(cellX0, cellX1))
			{
				cellX0 -= halfThickness;
				cellX1 += halfThickness;
			} else
			{
				cellY0 -= halfThickness;
				cellY1 += halfThickness;
			}

			SetupIsoVertices(cellX0, cellY0, cellX1 - cellX0, cellY1 - cellY0);
		}
	}
}
