// Stand-in for DOTween's Ease: the easing curves src uses.
namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		InQuad,
		OutQuad,
		InCubic
	}
}
