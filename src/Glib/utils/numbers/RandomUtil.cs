using System;
namespace Glib.utils.numbers
{
    /// <summary>
    /// Фасад для RandomUtil
    /// </summary>
    public class RandomUtil
    {

        /// <summary>
        /// Текущее состояние генератора случайных чисел.
        /// </summary>
        public static uint seed = Convert.ToUInt32(Mat.Random());

        /// <summary>
        /// Линейный конгруэнтный генератор: обновляет seed
        /// и возвращает число на интервале [0, 1)
        /// @see http:///en.wikipedia.org/wiki/Linear_congruential_generator
        /// @see http:///www.random.org/analysis/Randomness.pdf
        /// </summary>
        /// <returns></returns>
        static float random()
        {
            // The new seed is stored before scaling, so every call advances the sequence. Setting
            // seed to the same start value repeats the same numbers.
            return (float)(seed = seed * 16807u & 2147483646u) * 4.656613e-10f + 2.33e-10f;
        }
        /// <summary>
        /// Возвращает случиное число на интервале [min, max]
        /// </summary>
        /// <returns></returns>
        public static float getNumber(float min, float max)
        {
            //Защита от дурака
            if (Single.IsNaN(min))
            {
                throw new System.ArgumentException("Неверно задано начало интервала!");
            }
            if (Single.IsNaN(max))
            {
                throw new System.ArgumentException("Неверно задан конец интервала!");
            }
            if (max <= min)
            {
                throw new System.ArgumentException("Конец интервала должен быть больше его начала!");
            }
            // NaN and empty or reversed intervals are rejected above, so max - min is positive
            // here.
            return random() * (max - min) + min;
        }

        /// <summary>
        /// Возвращает случиное целое на интервале [min, max]
        /// </summary>
        /// <returns></returns>
        public static int getInt(int min, int max)
        {
            // max + 1 lets the floor reach max and keeps getNumber from throwing when min equals
            // max. Example: getInt(1, 3) draws from [1, 4) and floors to 1, 2 or 3.
            return (int)System.Math.Floor(getNumber(min, max + 1));
        }

        /// <summary>
        /// Возвращает случиное беззнаковое целое на интервале [min, max]
        /// </summary>
        /// <returns></returns>
        public static UInt32 getUInt(UInt32 min, UInt32 max)
        {
            // max + 1 keeps getNumber from throwing when min equals max.
            return System.Convert.ToUInt32(System.Math.Floor(getNumber(min, max + 1)));
        }

        /// <summary>
        /// Function returns with chance true or false
        /// in default use getBoolean() with 0.5 chance ("flip coin")
        /// @param    chance [0-1] probability of true
        /// @return  Boolean
        /// </summary>
        /// <param name="chance"></param>
        /// <returns></returns>
        public static Boolean getBoolean(float chance)
        {
            // Chances at or beyond 0 and 1 return without calling random(), so they leave seed
            // unchanged.
            if (chance <= 0)
            {
                return false;
            }
            if (chance >= 1)
            {
                return true;
            }
            return random() < chance;
        }

        /// <summary>
        /// Function returns with chance true or false
        /// with 0.5 chance ("flip coin")
        /// </summary>
        /// <returns></returns>
        public static Boolean getBoolean()
        {
            return getBoolean(0.5F);
        }

        /// <summary>
        /// возвращает знак (-1 или 1) соответственно вероятности. 
        /// По умолчанию вероятнось одинакова (0.5);
        /// </summary>
        /// <param name="chance"></param>
        /// <returns></returns>
        public static int getSign(float chance)
        {
            if (chance <= 0)
            {
                return -1;
            }
            if (chance >= 1)
            {
                return 1;
            }
            // true converts to 1 and false to 0. Shifted left that is 2 or 0, and minus 1 gives 1
            // or -1.
            return (Convert.ToInt32(random() < chance) << 1) - 1;
        }

        /// <summary>
        /// Возвращает знак (-1 или 1). 
        /// По умолчанию вероятнось одинакова (0.5);
        /// </summary>
        /// <returns></returns>
        public static int getSign()
        {
            return getSign(0.5F);
        }
    }
}
