/*
 * Provides static helpers that read the system tick counter and format the local clock as text.
 * The private constructor keeps the class from being instantiated, so callers use only the static
 * methods. Each string method reads DateTime.Now once and builds its string from that single
 * value.
 */
using System;

namespace JaldaLor
{
    public class ZalratoTime
    {
        private ZalratoTime()
        {
        }

        ~ZalratoTime()
        {
        }

        /// <summary>
        /// PCが起動してからの経過時間を返す
        /// </summary>
        public static long GetTickCount()
        {
            // Environment.TickCount is a 32-bit millisecond counter, so widening it to long does
            // not extend its range. The value wraps to negative after about 24.9 days of uptime.
            return Environment.TickCount;
        }

        /// <summary>
        /// 年月日時分秒を一つの文字列にして返す
        /// </summary>
        public static string GetCurrentTimeString()
        {
            string str;

            // Reading Now once keeps every component from the same instant; separate reads could
            // pair a minute with the next minute's seconds.
            DateTime dt = DateTime.Now;
            // The year is padded to four digits and the rest to two, with Hour on the 0–23 scale,
            // so 9:05:03 in the morning appears as "09:05:03".
            str = String.Format("{0:0000}/{1:00}/{2:00}/{3:00}:{4:00}:{5:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);

            return str;
        }
        /// <summary>
        /// 年月日時分秒を一つの文字列にして返す。記号、空白なしVerion
        /// </summary>
        public static string GetCurrentTimeStringSimple()
        {
            string str;

            DateTime dt = DateTime.Now;
            // This is the same padding without separators, so for four-digit years the result is
            // always 14 digits, and comparing strings as text matches time order.
            str = String.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);

            return str;
        }

        /// <summary>
        /// 年月日を一つの文字列にして返す（バージョン情報を作る際に使う）
        /// </summary>
        public static string GetCurrentDateStringForVersion()
        {
            string str;

            DateTime dt = DateTime.Now;
            // Zero-padding keeps the "yyyy.MM.dd" shape fixed, so a single-digit month still takes
            // two characters.
            str = String.Format("{0:0000}.{1:00}.{2:00}", dt.Year, dt.Month, dt.Day);

            return str;
        }

        /// <summary>
        /// 現在の今日の曜日を漢字一文字で返す関数
        /// </summary>
        public static string GetCurrentKanjiYobi()
        {
            string str;
            DateTime dt = DateTime.Now;
            DayOfWeek dow = dt.DayOfWeek;

            // The table is ordered from Sunday at index 0, matching the indices set by the switch
            // below.
            string[] strYobiTbl = { "日", "月", "火", "水", "木", "金", "土" }; 
            
            int iP = 0;

            switch(dow)
            {
                case DayOfWeek.Sunday:
                    iP = 0;
                    break;
                case DayOfWeek.Monday:
                    iP = 1;
                    break;
                case DayOfWeek.Tuesday:
                    iP = 2;
                    break;
                case DayOfWeek.Wednesday:
                    iP = 3;
                    break;
                case DayOfWeek.Thursday:
                    iP = 4;
                    break;
                case DayOfWeek.Friday:
                    iP = 5;
                    break;
                case DayOfWeek.Saturday:
                    iP = 6;
                    break;
            }

            // For example, Wednesday sets iP to 3 and returns "水"; all seven DayOfWeek members are
            // covered, so the initial 0 only acts as a default.
            str = strYobiTbl[iP];

            return str;
        }
    }

}
