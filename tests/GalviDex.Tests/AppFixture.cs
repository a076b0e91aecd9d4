using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace GalviDex.Tests
{
    /// <summary>
    /// Makes the database files from GalviDex/db with stubs/jet/makedb.sh in a new folder and
    /// starts the program on them as Program.Main does (without its message loop).
    /// </summary>
    public class AppFixture
    {
        public static readonly string RepoRoot = FindRepoRoot();
        public readonly string DataDir;

        public AppFixture()
        {
            DataDir = MakeDatabase();
            Program.Start($"/dbpath:\"{Path.Combine(DataDir, "LanriNor.mde")}\"");
        }

        /// <summary>A new folder with LanriNor.mde, WTData.mdb and WTLang.mde.</summary>
        public static string MakeDatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gdx data " + Guid.NewGuid().ToString("N"));
            var p = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(RepoRoot, "stubs", "jet", "makedb.sh")}\" \"{dir}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            return dir;
        }

        private static string FindRepoRoot([CallerFilePath] string sourceFile = "")
        {
            string dir = Path.GetDirectoryName(sourceFile);
            while (!File.Exists(Path.Combine(dir, "stubs", "jet", "makedb.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
