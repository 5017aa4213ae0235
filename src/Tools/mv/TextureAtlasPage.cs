/*
 * Describes one page image of a texture atlas: its source file type, pixel format, filtering, wrap
 * modes, pixel size and file name. The defaults are RGBA8888, linear filtering for both
 * minification and magnification, and clamp-to-edge wrapping on U and V. Only settings that differ
 * from these need to be assigned.
 */
namespace Tools.mv
{
    public class TextureAtlasPage
    {
        public enum SourceImageType
        {
            png,
            jpg
        }

        public enum Format
        {
            Alpha,
            Intensity,
            LuminanceAlpha,
            RGB565,
            RGBA4444,
            RGB888,
            RGBA8888
        }
        public enum TextureFilter
        {
            Nearest,
            Linear,
            MipMap,
            MipMapNearestNearest,
            MipMapLinearNearest,
            MipMapNearestLinear,
            MipMapLinearLinear
        }
        public enum TextureWrap
        {
            MirroredRepeat,
            ClampToEdge,
            Repeat
        }

        public SourceImageType sourceImageType;
        /// <summary>
        /// Starts at -1, so a page that has not been given an index can be told apart from page 0.
        /// </summary>
        public int index = -1;
        public Format format = Format.RGBA8888;
        public TextureFilter minFilter = TextureFilter.Linear;
        public TextureFilter magFilter = TextureFilter.Linear;
        public TextureWrap wrapU = TextureWrap.ClampToEdge;
        public TextureWrap wrapV = TextureWrap.ClampToEdge;

        public int width;
        public int height;
        public string fileName;
    }

}
