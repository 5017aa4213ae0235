/*
 * Groups an atlas's pages and regions in two lists, sized at first for four pages and sixty-four
 * regions; both lists still grow past those sizes.
 */
using System.Collections.Generic;

namespace Tools.mv
{
    public class TextureAtlas
    {
        public List<TextureAtlasPage> textureAtlasPages = new List<TextureAtlasPage>(4);
        public List<TextureAtlasRegion> textureAtlasRegions = new List<TextureAtlasRegion>(64);
    }
}
