using System;
using System.Collections;

namespace Tools.mv
{
	/// <summary>
	/// Width x Height grid of bits, all off at first. IsEmpty means no bit is on.
	/// </summary>
	public class BitTable : IBitTable
	{
		private readonly BitArray _bits;

		public BitTable( int width, int height )
		{
			Width = width;
			Height = height;
			_bits = new BitArray( width * height );
		}

		public int Width { get; }
		public int Height { get; }

		public bool IsEmpty
		{
			get
			{
				foreach ( bool bit in _bits )
					if ( bit ) return false;
				return true;
			}
		}

		public bool Get( int x, int y ) => _bits[index( x, y )];

		/// <summary>
		/// Outside the table this gives false instead of throwing.
		/// </summary>
		public bool GetSafe( int x, int y ) => x >= 0 && y >= 0 && x < Width && y < Height && _bits[y * Width + x];

		public void Set( int x, int y, bool bit ) => _bits[index( x, y )] = bit;

		public IBitTable Copy()
		{
			var copy = new BitTable( Width, Height );
			for ( int i = 0; i < _bits.Length; i++ ) copy._bits[i] = _bits[i];
			return copy;
		}

		private int index( int x, int y )
		{
			if ( x < 0 || y < 0 || x >= Width || y >= Height )
				throw new ArgumentOutOfRangeException( string.Format( "({0},{1}) outside {2}x{3}", x, y, Width, Height ) );
			return y * Width + x;
		}
	}
}
