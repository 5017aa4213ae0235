/*
 * Describes one image item: the atlas region it draws from, the coordinates x0 to y1 and u0 to v1,
 * and a flag that records whether the u and v values have been set.
 */
using UnityEngine;

using UnityEngine.UI;
using Asset;
using Glib.math;

namespace Tools.mv
{
    public class ImageModel : Item
    {

        public TextureAtlasRegion atlasRegion;
        public float x0;
        public float y0;
        public float x1;
        public float y1;
        public float u0;
        public float v0;
        public float u1;
        public float v1;
        public bool uvIsSet;
    }

}
