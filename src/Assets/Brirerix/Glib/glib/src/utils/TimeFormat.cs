/*
 * Formats a duration in seconds as the raw number, a localized short phrase, or a zero-padded
 * hours:minutes:seconds string. The short mode splits the time with TimeUtil.timeToArray and picks
 * a text key from the units present. It passes the values to the localization provider through a
 * static parameter dictionary that every call reuses after clearing it.
 */
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using Glib.utils;
using System.Collections.Generic;

namespace Assets.Brirerix.Glib.glib.src.utils
{

    public class TimeFormat
    {
		static Dictionary<string, LocalizeTextInParams?> inParams = null; //закешированные параметры для перевода вида "время работы станка 3 часа 15 минут"
        /// <summary>
        /// Creates the shared dictionary on first use and overwrites any entry under the same key;
        /// the value is turned into text with ToString, so it must not be null.
        /// </summary>
        static void setInParam(string key, System.Object simpleValue)
        {
            if(inParams == null)
            {
                inParams = new Dictionary<string, LocalizeTextInParams?>();
            }
            inParams[key] = LocalizeTextUtils.InitInParam(key, simpleValue.ToString());
        }
		/** Преобразует количество секунд в строку согласно формату (также см. TimeFormats).
		* В режимах локализации производится возврат согласно текущему языку**
        * @param sec
        * @param timeFormat
        * @return
        */
		public static string getTimeString(int sec, TimeFormats timeFormat, LocalizeTextProvider localizeTextProvider)
        {

            switch (timeFormat)
            {
                case TimeFormats.TotalSeconds:
                    return sec.ToString();
                case TimeFormats.Short:
                    // Drops parameters left by the previous call, so a key such as second set
                    // earlier does not reach a text chosen now.
                    if(inParams != null)
                    {
                        inParams.Clear();
                    }
                    // Starting at HOURS leaves days at zero, so whole days fold into hours: 90000
                    // seconds gives 25 hours.
                    int[] timeArray = TimeUtil.timeToArray(sec, TimeUtil.HOURS);
                    int hour = timeArray[TimeUtil.HOURS];
                    int minute = timeArray[TimeUtil.MINUTES];
                    int second = timeArray[TimeUtil.SECONDS];
                    // Whole hours with no minutes ignore the seconds: 3605 gives hour 1.
                    if (hour > 0 && minute == 0)
                    {
                        setInParam("hour", hour);
                        return localizeTextProvider.GetText("Time.H", "UI", inParams);
                    }
                    else if (hour > 0 && minute > 0)
                    {
                        // Leftover seconds round minutes up: 3725 is 1 h 2 m 5 s and shows 1 h 3
                        // m, while 7199 reaches 60 minutes and shows 2 h.
                        if (second > 0)
                        {
                            minute++;
                            if (minute == 60)
                            {
                                setInParam("hour", hour + 1);
                                return localizeTextProvider.GetText("Time.H", "UI", inParams);
                            }
                        }

                        setInParam("hour", hour);
                        setInParam("minute", minute);
                        return localizeTextProvider.GetText("Time.H+M", "UI", inParams);
                    }
                    else if (minute >= 10 || (minute > 0 && second == 0))
                    {
                        if (second > 0)
                        {
                            minute++;
                            if (minute == 60)
                            {
                                setInParam("hour", hour + 1);
                                return localizeTextProvider.GetText("Time.H", "UI", inParams);
                            }
                        }

                        setInParam("minute", minute);
                        return localizeTextProvider.GetText("Time.M", "UI", inParams);
                    }
                    else if (minute > 0 && second > 0)
                    {
                        setInParam("minute", minute);
                        setInParam("second", second);
                        return localizeTextProvider.GetText("Time.M+S", "UI", inParams);
                    }
                    else
                    {
                        setInParam("second", second);
                        return localizeTextProvider.GetText("Time.S", "UI", inParams);
                    }
                // Full, and any format not matched above, give two-digit hours:minutes:seconds;
                // 3725 becomes 01:02:05.
                case TimeFormats.Full:
                    return TimeUtil.ToColonSplitString(sec, TimeUtil.HOURS, TimeUtil.SECONDS, 2);
            }
            return TimeUtil.ToColonSplitString(sec, TimeUtil.HOURS, TimeUtil.SECONDS, 2);
        }
    }
}
