// Stands in for OBRETIX-Reporting.exe, the reporting program that WTPrint.LaunchWTReporting and
// LogisticsSetupFacade.ExportMovements start (WTReportingAppLauncher) with
//     /id:IDList /location:root\<report folder> /dbpath:"<LanriNor.mde>" /culture:<c> /user:<name>
//     [/direct:"<report file>" /nodisplay:true /export:"<file>"]
// It reads the ID list named by /id: from the database (the SQLite files that stand in for the
// Access ones, stubs/jet): IDList is the view the program makes at its start (WTID.CreateCompatibilityViews),
// the WTDIDList rows of the session's WTGUID. The report folder names the table those IDs key
// (Tables below, the folders the program's print and export calls pass). It writes the listed rows
// as plain text to OBRETIX-Reporting.txt beside itself and, with /export:, to that file too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

static class Program
{
    // Report folder -> table keyed by the IDs of the list: EditMaterialForm.ReportTreeLocation and
    // MaterialForm's print (materials), LogisticsSetupFacade.ExportMovements (movements: Actions).
    static readonly Dictionary<string, string> Tables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { @"8-Admin\Materials", "Materials" },
        { "6-Stock", "Actions" },
    };

    static string Arg(string line, string name)
    {
        Match m = Regex.Match(line, $@"[/-]{name}:(""(?<v>[^""]*)""|(?<v>\S*))", RegexOptions.IgnoreCase);
        return m.Success ? m.Groups["v"].Value : null;
    }

    static int Main(string[] args)
    {
        string line = string.Join(" ", args.Select(a => a.Contains(" ") ? Regex.Replace(a, "^([/-]\\w+:)?(.*)$", "$1\"$2\"") : a));
        string idList = Arg(line, "id"), location = Arg(line, "location") ?? "", dbPath = Arg(line, "dbpath"), user = Arg(line, "user"), export = Arg(line, "export");
        string folder = location.Substring(location.IndexOf('\\') + 1);
        if (!Tables.TryGetValue(folder, out string table))
        {
            Console.Error.WriteLine($"No report in folder {location}");
            return 1;
        }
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
            string sql = $"SELECT t.* FROM [{table}] t INNER JOIN [{idList}] l ON l.ID = t.[{key}] ORDER BY t.[{key}]";
            int rows = 0;
            using (var cmd = new SqliteCommand(sql, conn))
            {
                using (var r = cmd.ExecuteReader())
                    for (; r.Read(); rows++)
                        report.AppendLine(string.Join("; ", Enumerable.Range(0, r.FieldCount).Select(c => $"{r.GetName(c)}={r.GetValue(c)}")));
            }
            report.AppendLine($"{rows} rows of {table}");
        }
        File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OBRETIX-Reporting.txt"), report.ToString());
        if (!string.IsNullOrEmpty(export)) File.WriteAllText(export, report.ToString());
        return 0;
    }
}
