namespace Mivotix.Di
{
	/// <summary> An interface that describes a pool that can return <code> poolable </code> objects.
	/// </summary>  
	public interface IPool
	{
		/// <summary>
		/// Takes a PoolableObject.
		/// </summary>
		void ReleaseObject(PoolableObject obj);
	}
}
