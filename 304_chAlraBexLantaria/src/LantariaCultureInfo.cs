/*
 * Builds, once, four cultures based on en-US that copy the machine culture's date and time
 * patterns, AM/PM designators, time separator, first day of week, number format and list
 * separator. Three of them insert fractional seconds after every ":ss" in the full, long and short
 * time patterns, with one, two or five digits; the fourth keeps the patterns unchanged. Every
 * value is read in the static constructor from CultureInfo.CurrentCulture of the thread that first
 * touches the class, so later changes to that culture are not picked up.
 */
using System;
using System.Globalization;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Helper class to set custom 100 ms precision culture info. 
    /// </summary>
    public static class LantariaCultureInfo
    {
        private const string US_CULTURE_NAME = "en-US";
        /// <summary>
        /// Two fractional digits, e.g. 14:05:09.37.
        /// </summary>
        private static string MillisecondFormatSuffix { get { return ".ff"; } }
        /// <summary>
        /// Five fractional digits, e.g. 14:05:09.37512.
        /// </summary>
        private static string HundredThousandthsOfSecondFormatSuffix { get { return ".fffff"; } }
        /// <summary>
        /// One fractional digit, tenths of a second, e.g. 14:05:09.3; public so callers can append
        /// the same precision to their own formats.
        /// </summary>
        public static string HundredMillisecondFormatSuffix { get { return ".f"; } }

        /// <summary>
        /// The three precision cultures differ only in the suffix added to the time patterns.
        /// </summary>
        public static CultureInfo HundredMillisecondPrecisionCulture { get; }
        public static CultureInfo MillisecondPrecisionCulture { get; }
        public static CultureInfo HundredThousandthsOfSecondPrecisionCulture { get; }
        /// <summary>
        /// Assigned only in the static constructor; it is a separate object from
        /// CultureInfo.CurrentCulture even though it copies that culture's patterns.
        /// </summary>
        public static CultureInfo CurrentCulture { get; private set; }

        /// <summary>
        /// culture initially used when the Lantaria application is started.
        /// </summary>
        public static CultureInfo ComputerCulture { get; }

        /// <summary>
        /// ComputerCulture keeps the culture object itself, while the four cultures below take only
        /// selected values from it, so anything not listed, such as day and month names, calendar
        /// and date separator, stays as in en-US.
        /// </summary>
        static LantariaCultureInfo()
        {
            ComputerCulture = CultureInfo.CurrentCulture;

            // Example: with a LongTimePattern of "HH:mm:ss" this culture formats 14:05:09.375 as
            // "14:05:09.3"; date-only patterns contain no ":ss" and are copied unchanged.
            HundredMillisecondPrecisionCulture = new CultureInfo(US_CULTURE_NAME)
            {
                DateTimeFormat =
                {
                    FirstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek,
                    FullDateTimePattern = AddHundredMillisecondsPrecisionToFormat(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern),
                    LongDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern,
                    LongTimePattern = AddHundredMillisecondsPrecisionToFormat(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern),
                    MonthDayPattern = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern,
                    ShortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                    ShortTimePattern = AddHundredMillisecondsPrecisionToFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern),
                    TimeSeparator = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator,
                    YearMonthPattern = CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern,
                    AMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator,
                    PMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator,
                },
                NumberFormat = CultureInfo.CurrentCulture.NumberFormat,
                TextInfo =
                {
                    ListSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator,
                }
            };

            // Same copy with two fractional digits: "HH:mm:ss" becomes "HH:mm:ss.ff".
            MillisecondPrecisionCulture = new CultureInfo(US_CULTURE_NAME)
            {
                DateTimeFormat =
                {
                    FirstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek,
                    FullDateTimePattern = AddMillisecondsPrecisionToFormat(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern),
                    LongDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern,
                    LongTimePattern = AddMillisecondsPrecisionToFormat(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern),
                    MonthDayPattern = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern,
                    ShortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                    ShortTimePattern = AddMillisecondsPrecisionToFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern),
                    TimeSeparator = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator,
                    YearMonthPattern = CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern,
                    AMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator,
                    PMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator,
                },
                NumberFormat = CultureInfo.CurrentCulture.NumberFormat,
                TextInfo =
                {
                    ListSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator,
                }
            };

            // Same copy with five fractional digits, the finest of the three: "HH:mm:ss" becomes
            // "HH:mm:ss.fffff".
            HundredThousandthsOfSecondPrecisionCulture = new CultureInfo(US_CULTURE_NAME)
            {
                DateTimeFormat =
                {
                    FirstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek,
                    FullDateTimePattern = AddHundredThousandthsOfSecondPrecisionToFormat(CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern),
                    LongDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern,
                    LongTimePattern = AddHundredThousandthsOfSecondPrecisionToFormat(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern),
                    MonthDayPattern = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern,
                    ShortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                    ShortTimePattern = AddHundredThousandthsOfSecondPrecisionToFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern),
                    TimeSeparator = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator,
                    YearMonthPattern = CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern,
                    AMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator,
                    PMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator,
                },
                NumberFormat = CultureInfo.CurrentCulture.NumberFormat,
                TextInfo =
                {
                    ListSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator,
                }
            };

            // A plain copy of the current culture's patterns with no added precision; both
            // AMDesignator and PMDesignator are copied.
            CurrentCulture = new CultureInfo(US_CULTURE_NAME)
            {
                DateTimeFormat =
                {
                    FirstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek,
                    FullDateTimePattern = CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern,
                    LongDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern,
                    LongTimePattern = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern,
                    MonthDayPattern = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern,
                    ShortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                    ShortTimePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern,
                    TimeSeparator = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator,
                    YearMonthPattern = CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern,
                    AMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator,
                    PMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator,
                },
                NumberFormat = CultureInfo.CurrentCulture.NumberFormat,
                TextInfo =
                {
                    ListSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator,
                }
            };
        }

        /// <summary>
        /// String.Replace inserts the suffix after each ":ss", so "h:mm:ss tt" becomes "h:mm:ss.f
        /// tt"; a pattern without that exact text, such as "H:mm" or one using another separator,
        /// is returned unchanged.
        /// </summary>
        private static string AddHundredMillisecondsPrecisionToFormat(string previous)
        {
            return previous.Replace(":ss", ":ss" + HundredMillisecondFormatSuffix);
        }

        /// <summary>
        /// Two-digit variant of the same insertion.
        /// </summary>
        private static string AddMillisecondsPrecisionToFormat(string previous)
        {
            return previous.Replace(":ss", ":ss" + MillisecondFormatSuffix);
        }

        /// <summary>
        /// Five-digit variant of the same insertion.
        /// </summary>
        private static string AddHundredThousandthsOfSecondPrecisionToFormat(string previous)
        {
            return previous.Replace(":ss", ":ss" + HundredThousandthsOfSecondFormatSuffix);
        }
    }
}
