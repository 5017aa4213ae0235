namespace Glib.mapGrid
{
	public interface IGridCell
	{
		int X { get; }
		int Y { get; }
		/// <summary>How many object margins cover the cell.</summary>
		int BufferZoneCount { get; }
		bool IsEmpty { get; }
		bool HasObjectAtLayer(int layer);
	}
}
