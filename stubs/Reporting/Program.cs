// Stands in for OBRETIX-Reporting.exe, the reporting program that WTPrint.LaunchWTReporting starts
// (WTReportingAppLauncher) with
//     /id:IDList /location:root\<report folder> /dbpath:"<LanriNor.mde>" /culture:<c> /user:<name>
// It reads the ID list it is pointed at from the database (the SQLite files that stand in for the
// Access ones, stubs/jet): IDList is the program's view of WTDIDList for this session, i.e. the rows
// of the user with the session's WTGUID (TempSettings, in the registry). The last part of the report
// folder names the table reported ("8-Admin\Materials" -> Materials). It writes those rows as plain
// text to OBRETIX-Reporting.txt beside itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Mono.Data.Sqlite;

static class Program
{
    static string Arg(string line, string name)
    {
        Match m = Regex.Match(line, $@"[/-]{name}:(""(?<v>[^""]*)""|(?<v>\S*))", RegexOptions.IgnoreCase);
        return m.Success ? m.Groups["v"].Value : null;
    }

    static int Main(string[] args)
    {
        string line = string.Join(" ", args.Select(a => a.Contains(" ") ? "\"" + a + "\"" : a));
        string idList = Arg(line, "id"), location = Arg(line, "location") ?? "", dbPath = Arg(line, "dbpath"), user = Arg(line, "user");
        string table = location.Split('\\', '/').Last();
        string guid = (Registry.GetValue(@"HKEY_CURRENT_USER\Software\LanriNor\LanriNor\Settings\Temp", "WTGUID", null)
                    ?? Registry.GetValue(@"HKEY_CURRENT_USER\Software\Datos\LanriNor\Settings\Temp", "WTGUID", null)) as string ?? "";
        var report = new StringBuilder();
        report.AppendLine($"Report {location}").AppendLine($"Database {dbPath}, user {user}, ID list {idList}");

        using (var conn = new SqliteConnection($"Data Source={dbPath}"))
        {
            conn.Open();
            // The front-end's linked tables (JetLinks) live in the back-end files: attach them.
            var links = new List<string>();
            using (var cmd = new SqliteCommand("SELECT DISTINCT LinkDatasource FROM JetLinks WHERE LinkDatasource <> ''", conn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) links.Add(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dbPath)), r.GetString(0)));
            for (int i = 0; i < links.Count; i++)
                using (var cmd = new SqliteCommand($"ATTACH DATABASE @f AS link{i}", conn)) { cmd.Parameters.AddWithValue("@f", links[i]); cmd.ExecuteNonQuery(); }

            string key = "Nr";
            using (var cmd = new SqliteCommand($"SELECT name FROM pragma_table_info('{table.Replace("'", "''")}') WHERE pk = 1", conn))
                key = cmd.ExecuteScalar() as string ?? key;
            string sql = $"SELECT t.* FROM [{table}] t INNER JOIN WTDIDList l ON l.ID = t.[{key}] " +
                         $"WHERE IFNULL(l.WTGUID, '') = @guid AND l.AppUserId = (SELECT AppUserId FROM AppUsers WHERE Name = @user) ORDER BY t.[{key}]";
            int rows = 0;
            using (var cmd = new SqliteCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@guid", guid);
                cmd.Parameters.AddWithValue("@user", user ?? "");
                using (var r = cmd.ExecuteReader())
                    for (; r.Read(); rows++)
                        report.AppendLine(string.Join("; ", Enumerable.Range(0, r.FieldCount).Select(c => $"{r.GetName(c)}={r.GetValue(c)}")));
            }
            report.AppendLine($"{rows} rows of {table}");
        }
        File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OBRETIX-Reporting.txt"), report.ToString());
        return 0;
    }
}
