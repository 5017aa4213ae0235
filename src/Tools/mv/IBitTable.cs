/*
 * Width-by-height grid of bits with two getters, a setter, an emptiness flag and a copy.
 */
namespace Tools.mv
{
	public interface IBitTable
	{
		int Width { get; }
		int Height { get; }
		bool IsEmpty { get; }
		
		bool Get( int x, int y );
		bool GetSafe( int x, int y );
		void Set( int x, int y, bool bit );
		
		IBitTable Copy();
	}
}
