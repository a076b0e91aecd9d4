using System.Globalization;

namespace GalviDex.Base
{
    /// <summary>
    /// Purpose: Take all DateTime specific formatting code from one single place
    /// </summary>
    public class WTGlobalization
    {
        // Internally used instance
        private static readonly WTGlobalization si = new WTGlobalization ();
        private readonly DateTimeFormatInfo DateTimeFmtInfo;
        // Public access to the pre-configured instance
        protected static WTGlobalization instance { get {return si;}}
        // Private constructor so that no other instances can be created
        private WTGlobalization()
        {
            this.DateTimeFmtInfo = DateTimeFormatInfo.GetInstance(DateTimeFormatInfo.CurrentInfo);
        }

        // EPF Formats
        public static string ShortDatePattern
        {
            get { return si.DateTimeFmtInfo.ShortDatePattern; }
        }
        public static string InvariantFullDateTimePattern
        {
            get { return DateTimeFormatInfo.InvariantInfo.FullDateTimePattern; }
        }
        public static string UniversalSortableDateTimePattern
        {
            get { return DateTimeFormatInfo.InvariantInfo.UniversalSortableDateTimePattern; }

        // Format for duration and other time distances
        }

        public static string TimeSpanDaysPattern
        {
            get { return @"d\ \d\ \ h\ \h"; } 
        }
    }
}
