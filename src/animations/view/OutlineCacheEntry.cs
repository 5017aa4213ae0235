/*
 * Ties an outline clip and its game object to the numeric uid of the owner it was made for.
 */
namespace Brirerix.animations.view {
    using GAF.Core;
    using UnityEngine;

    public class OutlineCacheEntry {

        public int OwnerUid;
        public GAFBakedMovieClip OutlineMovieClip;
        public GameObject OutlineGameObject;
    }
}
