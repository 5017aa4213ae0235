/*
 * Groups a GAF clip description with the baked clip component and the game object made for it, so
 * they can be cached and reused together.
 */
namespace Brirerix.animations.view {
    using GAF.Core;
    using UnityEngine;

    public class GafAnimationCacheEntry {

        public GafMovieClip GafMovieClip;
        public GAFBakedMovieClip GAFBakedMovieClip;
        public GameObject GameObject;
    }
}
