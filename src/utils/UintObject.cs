namespace Brirerix.utils
{
    /// <summary>
    /// Wraps a uint so it can be passed and changed by reference.
    /// </summary>
    public class UintObject
    {
		/** uint used as a value-object */
        public uint value;

		///@param    value    uint value
        public UintObject(uint value)
        {
            this.value = value;
        }
	}
}
