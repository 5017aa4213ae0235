/*
 * Plain float rectangle: position in x and y, size in width and height.
 */
namespace Asset
{
    public class Rectangle
    {
        public float x;
        public float y;
        public float width;
        public float height;
    }
}
