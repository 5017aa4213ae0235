namespace Brirerix.ov.info
{
	/// <summary>
	/// A view drawn from one prefab, or from UnityMultiPrefabCount prefabs numbered from 0.
	/// </summary>
	public class ObjectViewInfo : ObjectViewInfoAbstract
	{
		public override bool IsComplex => false;
	}
}
