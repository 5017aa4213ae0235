/*
 * Drop view with an image and text that can be placed and uniformly scaled in world space, then
 * flown along a curved DOTween path to a target.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace Brirerix.gui.comp.drop
{
    public class CompSimpleDrop : UIComp
    {
        [SerializeField] public CompImage Image;
        [SerializeField] public LocalizeText Text;

        public void SetScaleAndPosition(Vector3 start, float targetScale){
            gameObject.transform.localScale = new Vector3(targetScale, targetScale, targetScale);
            gameObject.transform.position = start;

        }

        public void StartFly(Vector3 start, Vector3 finish, float time){
            Vector3[] path = new Vector3[2];
            // The first waypoint sits at the target's x and z but at the start height, so the
            // CatmullRom path bends there before reaching finish, with InQuad easing from slow to
            // fast. The tween starts from the current position, not from start.
            path[0] = new Vector3(finish.x, start.y, finish.z);
            path[1] = finish;

            var tweener = gameObject.transform
                .DOPath(path, time, PathType.CatmullRom)
                .SetEase(Ease.InQuad);
        }

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Image, "Image");
            AssertNotNull(Text, "Text");
        }
    }
}
