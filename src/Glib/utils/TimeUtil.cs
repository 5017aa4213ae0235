using System;
using System.Collections.Generic;

namespace Glib.utils
{
    public class TimeUtil
    {
        public const int HOUR_SECONDS = 3600;
        public const int DAY_SECONDS = 86400;

        public const int DAYS = 0;
        public const int HOURS = 1;
        public const int MINUTES = 2;
        public const int SECONDS = 3;

        static float _prevTime;
        static float _currTime;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="time">Время в секундах</param>
        /// <param name="startValue">TimeUnit.DAYS / TimeUnit.HOURS / TimeUnit.MINUTES / TimeUnit.SECONDS</param>
        /// <param name="endValue">TimeUnit.DAYS / TimeUnit.HOURS / TimeUnit.MINUTES / TimeUnit.SECONDS</param>
        /// <param name="numDigits"></param>
        /// <param name="trim">убирать ли нули в начале</param>
        /// <param name="delim"></param>
        /// <returns></returns>
        public static String ToColonSplitString(
            float time, int startValue, int endValue, int numDigits = 2, Boolean trim = false, String delim = ":")
        {

            // Negative times are shown as zero.
            time = time > 0 ? time : 0;
            var timeArray = timeToArray(time, startValue, endValue);
            var outValue = new List<String>();

            for (int i = startValue; i <= endValue; i++)
            {
                if (trim)
                {
                    // With trim, leading zero units are skipped and the first printed unit is not padded.
                    // 125 s from MINUTES to SECONDS gives 2:05, and a time of 0 gives an empty
                    // string.
                    if (timeArray[i] != 0 || outValue.Count > 0)
                    {
                        outValue.Add(outValue.Count > 0 ? _addZeros(numDigits, Convert.ToString(timeArray[i])) : timeArray[i].ToString());
                    }
                }
                else
                {
                    outValue.Add(_addZeros(numDigits, Convert.ToString(timeArray[i])));
                }
            }
            return String.Join(delim, outValue.ToArray());
        }


        static String _addZeros(int num_digits, string v)
        {
            while (v.Length < num_digits)
            {
                // Values already num_digits long or longer are left as is, so 125 hours stays 125.
                v = "0" + v;
            }
            return v;
        }

        static Boolean _timerIsStarted = false;

        /// <summary>
        /// расчёт таймера в виде массива [0, 0, 3, 10] д:ч:м:с
        /// брать элементы массива нужно в соответствие со значениями
        /// DAYS = 0; HOURS = 1; MINUTES = 2; SECONDS = 3;
        /// </summary>
        /// <param name="t">Время в секундах</param>
        /// <param name="startValue"></param>
        /// <param name="endValue"></param>
        public static Int32[] timeToArray(float t, int startValue, int endValue = SECONDS)
        {
            //результирующий массив
            var out_value = new Int32[4];
            //оффсет 
            var ind = DAYS;

            // A unit outside startValue..endValue is 0. The first included unit therefore absorbs
            // everything above it, and the remainder below endValue is dropped. 3725 s from HOURS
            // to MINUTES gives hours 1 and minutes 2.
            if (ind >= startValue && ind <= endValue)
                out_value[ind] = (int)Math.Floor((t / 60f / 60f / 24f)); //кол-во полных дней 
            else
                out_value[ind] = 0;
            ind++;

            // Each lower unit subtracts the higher ones already computed, so the units must be
            // filled in order from DAYS down.
            if (ind >= startValue && ind <= endValue)
                out_value[ind] = (int) Math.Floor((t / 60f / 60f - 24 * out_value[0])); //кол-во полных часов 
            else
                out_value[ind] = 0;

            ind++;

            if (ind >= startValue && ind <= endValue)
                out_value[ind] = (int)Math.Floor((t / 60f - 1440 * out_value[0] - 60 * out_value[1]));
            else
                out_value[ind] = 0;

            ind++;

            if (ind >= startValue && ind <= endValue)
                out_value[ind] = (int)Math.Floor(t - (DAY_SECONDS * out_value[0]) - (HOUR_SECONDS * out_value[1]) - 60 * out_value[2]);
            else
                out_value[ind] = 0;

            ind++;
            
            return out_value;
        }

        public static DateTime TimestampToDateTime(int timestamp)
        {
            // The result is in the device's local time zone, not UTC.
            return DateTimeOffset.FromUnixTimeSeconds(timestamp).LocalDateTime;
        }
    }
}
