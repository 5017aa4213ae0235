/*
 * Locates one rectangle on an atlas page by its page index and pixel placement. It also keeps the
 * rectangle's offset and original size, a rotation flag and a hash string.
 */
namespace Tools.mv
{
    public class TextureAtlasRegion
    {
        public int id;
        public int pageIndex;


        public int offsetX;
        public int offsetY;
        public int originalWidth;
        public int originalHeight;
        public bool rotate;

        public int x;
        public int y;
        public int width;
        public int height;
        public string hash;
    }

}
