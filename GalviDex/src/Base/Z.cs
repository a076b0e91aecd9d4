namespace GalviDex.Base
{
    /// <summary>Unit signs of time spans ("3 h 20 min").</summary>
    public static class Z
    {
        public const string SPACE = "\u00A0";
        public const string DAY = "d";
        public const string HOUR = "h";
        public const string MINUTE = "min";
        public const string SECOND = "s";
    }
}
