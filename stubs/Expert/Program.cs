// Stands in for a tool supplier's expert program (Experts/<Owner.OName>.exe, started by
// WTExpertAppLauncher through ExpertFacade.Run): records that it ran by appending its arguments as
// one line to <its name>.runs.txt beside it.
using System;
using System.IO;
using System.Linq;

static class Program
{
    static void Main(string[] args)
    {
        string exe = typeof(Program).Assembly.Location;
        File.AppendAllText(Path.ChangeExtension(exe, ".runs.txt"),
            string.Join(" ", args.Select(a => a.Contains(" ") ? "\"" + a + "\"" : a)) + Environment.NewLine);
    }
}
