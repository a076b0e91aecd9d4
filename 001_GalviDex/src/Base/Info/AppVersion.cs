using System;
using System.Reflection;

namespace GalviDex.Base.Info
{
    public static class AppVersion
    {
        public static int Major => Assembly.GetEntryAssembly().GetName().Version.Major;

        public static int Minor => Assembly.GetEntryAssembly().GetName().Version.Minor;

        public static int Build => Assembly.GetEntryAssembly().GetName().Version.Build;

        public static int Revision => Assembly.GetEntryAssembly().GetName().Version.Revision;

        public new static string ToString() => Assembly.GetEntryAssembly().GetName().Version.ToString();
    }
}
