/*
 * Builds the path and command line for the reporting executable, which is located in a fixed
 * subfolder beside the database file. It then starts that executable and blocks until it exits.
 * Also gives the standard reports folder and picks an existing user reports folder.
 */
using System.Diagnostics;
using System.IO;

namespace GalviDex.Base
{
    public static class WTReportingUtil
    {
        public static string GetWTReportingCmdLine(string dbpath, string cfgBase, string userId, string culture)
        {
            // Only dbpath is quoted. For example, dbpath C:\db\a.db, cfgBase /cfg:x, userId u1 and
            // culture de-DE give ` /dbpath:"C:\db\a.db" /cfg:x /culture:de-DE /user:u1` with a
            // leading space.
            return
                (" /dbpath:\"" + dbpath + "\"") +
                " " +
                cfgBase +
                " /culture:" + culture +
                " /user:" + userId
                ;
        }

        public static string GetWTReportingAppPath(string dbpath)
        {
            // Uses the folder that holds the database file, not the database path itself.
            return Path.GetDirectoryName(dbpath) + Path.DirectorySeparatorChar + @"OBRETIX-Reporting\OBRETIX-Reporting.exe";
        }

        public static void LaunchWTReportingApp(string dbpath, string cfgBase, string userId, string culture)
        {
            try
            {
                string waPath = GetWTReportingAppPath(dbpath);
                using (var proc = new Process
                {
                    StartInfo =
                    {
                        WorkingDirectory = Path.GetDirectoryName(waPath),
                        FileName = waPath,
                        Arguments =
                            GetWTReportingCmdLine(dbpath, cfgBase, userId, culture),
                        CreateNoWindow = false
                    }
                })
                {
                    proc.Start();
                    // The caller is blocked until the reporting program closes.
                    proc.WaitForExit();
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        public static string StandardReportsPath(string PathToStartFrom)
        {
            // No separator is inserted, so PathToStartFrom must already end with one.
            return PathToStartFrom + @"OBRETIX-Reporting\reports";
        }

        public const string StiReportExt = ".mrt";

        public static string ExistingUserReportsPath()
        {
            // The local user folder takes precedence over the default one; an empty string means
            // neither exists.
            if (Directory.Exists(WTDataPaths.LocalUserReports)) return WTDataPaths.LocalUserReports;
            if (Directory.Exists(WTDataPaths.DefUserReports)) return WTDataPaths.DefUserReports;
            return string.Empty;
        }
    }
}
