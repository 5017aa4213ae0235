using System;
namespace Glib.utils
{

    /// <summary>
    /// Массив с размером = степень 2 и квадратом .
    /// Это позволяет использовать быстрые операции с целыми для доступа к элементам 
    /// массива.
    /// 
    /// A 1-dimensional array with a square Size that is a power of two. This allows
    /// fast access to its elements as the x and y components do not need to be
    /// multiplied or divided. Because the Size is always a power of two.
    /// </summary>
    public class SquarePotByteArray
    {
        private readonly Int32 _size;     //длина стороны квадрата массива
        private readonly Int32 _bitShift; //число сдвигов для получения log2( size )

        private readonly Byte[] _data;

        /// <summary>
        /// This is the backing array itself, so writes go straight into the grid.
        /// </summary>
        public Byte[] Data
        {
            get { return _data; }
        }

        public Int32 Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Creates a new <code>SquarePotArray</code> with the given Size.
        /// </summary>
        /// <param name="size"></param>
        public SquarePotByteArray(Int32 size)
        {
            // The size must be a power of two and at least 2 so indexing can use a shift. Size 256
            // holds 65536 bytes.
            if (size < 2 || Mat.nextPowerOfTwo(size) != size)
            {
                throw new ArgumentException(string.Format("invalid size {0} (expected >= 2 and POT)", size));
            }
            _size = size;
            // The shift is log2(size), so y << shift equals y * size in GetPointer. With size 8
            // the shift is 3, and (5, 2) maps to 21. x and y are not range-checked, and an x of
            // size or more lands in the next row.
            _bitShift = Mat.Log2(_size);
            _data = new Byte[size * size];
        }

        /// <summary>
        /// Sets all the data to 0.
        /// It is more efficient to create a new array than call this method.
        /// </summary>
        public void Clear()
        {
            // Zeroes in place, so anyone holding Data sees the cleared values.
            Array.Clear(_data, 0, _data.Length);
        }

        /// <summary>
        /// Returns the index into the one-dimensional array where the corresponding
        /// element can be found.
        /// </summary>
        /// <param name="x">The x-axis coordinate.</param>
        /// <param name="y">The y-axis coordinate.</param>
        /// <returns>The index of the correspondin array element.</returns>
        public int GetPointer(int x, int y)
        {
            //y хранится в старших битах, x в младших, так как
            //уже все значения предыдущих строк стоят перед нами
            return (y << _bitShift) + x;
        }

    }
}
