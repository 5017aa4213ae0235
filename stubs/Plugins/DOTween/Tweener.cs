// Stand-in for DOTween's Tweener: a tween that drives one value.
namespace DG.Tweening
{
	public abstract class Tweener : Tween
	{
	}
}
