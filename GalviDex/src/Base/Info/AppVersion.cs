/*
 * Reports the version of the entry assembly, or of the assembly containing this type when
 * GetEntryAssembly returns null. Each member reloads the assembly name on every call.
 */
using System;
using System.Reflection;

namespace GalviDex.Base.Info
{
    public static class AppVersion
    {
        public static int Major => (Assembly.GetEntryAssembly() ?? typeof(AppVersion).Assembly).GetName().Version.Major;

        public static int Minor => (Assembly.GetEntryAssembly() ?? typeof(AppVersion).Assembly).GetName().Version.Minor;

        public static int Build => (Assembly.GetEntryAssembly() ?? typeof(AppVersion).Assembly).GetName().Version.Build;

        public static int Revision => (Assembly.GetEntryAssembly() ?? typeof(AppVersion).Assembly).GetName().Version.Revision;

        /// <summary>
        /// The new modifier hides object.ToString for static calls; it returns Version.ToString.
        /// </summary>
        public new static string ToString() => (Assembly.GetEntryAssembly() ?? typeof(AppVersion).Assembly).GetName().Version.ToString();
    }
}
