namespace Brirerix.model.deploy
{
	/// <summary>
	/// A cell where a bought or stored object is placed; the server gets the cell index and the flip.
	/// </summary>
	public class DeployPosition
	{
		public int x;
		public int y;
		public bool flipped;

		public DeployPosition(int x, int y, bool flipped = false)
		{
			this.x = x;
			this.y = y;
			this.flipped = flipped;
		}

		public int cellIndex { get { return Mat.coorsToIndex(x, y, Settings.GLOBAL_MAP_WIDTH); } }
	}
}
