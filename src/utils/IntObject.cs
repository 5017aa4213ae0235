/*
 * Holds a mutable int so one counter can be shared and changed through a reference. Each method
 * changes the field in place and returns either the new value or, for the post variants, the value
 * before the change.
 */
namespace Brirerix.utils
{
    public class IntObject
    {
        public int value = 0;

        public IntObject(int value = 0)
        {
            this.value = value;
        }

        public int add(int value)
        {
            this.value += value;
            return this.value;
        }

        public int sub(int value)
        {
            this.value -= value;
            return this.value;
        }

        public int increment()
        {
            value++;
            return value;
        }

        public int decrement()
        {
            value--;
            return value;
        }

        public int postIncrement()
        {
            // The value is saved before the change: from 5, this returns 5 and leaves 6.
            int previous = value;
            value++;
            return previous;
        }

        public int postDecrement()
        {
            int previous = value;
            value--;
            return previous;
        }
    }
}
