// Stand-in for DOTween's VectorOptions: with snapping, a vector tween moves by whole numbers.
namespace DG.Tweening.Plugins.Options
{
	public struct VectorOptions
	{
		public bool snapping;
	}
}
