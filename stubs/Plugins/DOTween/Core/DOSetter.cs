// Stand-in for DOTween's DOSetter: writes the value a tween drives.
namespace DG.Tweening.Core
{
	public delegate void DOSetter<in T>(T pNewValue);
}
