/*
 * Decodes a run-length encoded bit grid from a ByteBuffer. It reads two unsigned-short sizes, then
 * bytes whose high bit is the cell value and whose low seven bits give the run length.
 */
using UnityEngine;

namespace Tools.mv
{
	public class BitTableUtils
	{
		private const int MAX_REPEAT = 126;

		private const int MASK_CLR = 0x80;

		private const int MASK_CNT = 0x7f;

		public static IBitTable ReadCompressed( ByteBuffer bin )
		{
			int ln1 = bin.ReadUnsignedShort();
			int ln2 = bin.ReadUnsignedShort();
			bool sw = ln2 > ln1;
			IBitTable res = new BitTable( ln1, ln2 );

			int clr = -1;
			int cnt = 0;

			// The inner loop always walks the longer size, but y always indexes the first size and
			// x the second.
			int lp1 = sw ? ln1 : ln2;
			int lp2 = sw ? ln2 : ln1;

			for ( int i = 0; i < lp1; i++ )
			{
				for ( int j = 0; j < lp2; j++ )
				{
					int y = sw ? i : j;
					int x = sw ? j : i;

					if ( clr == -1 )
					{
						int val = bin.ReadUnsignedByte();

						// A run continues across rows, so byte 0x83 sets three consecutive cells
						// to true.
						clr = val & MASK_CLR;
						cnt = val & MASK_CNT;

						res.Set( y, x, clr != 0 );

						if ( --cnt == 0 ) // next bit
							clr = -1;
					}
					else
					{
						res.Set( y, x, clr != 0 );

						if ( --cnt == 0 ) // next bit
							clr = -1;
					}
				}
			}

			return res;
		}
	}
}
