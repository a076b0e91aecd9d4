// Stands in for OBRETIX-SetSentinelServer.exe: sets the Sentinel licence server the program is given
// (a server name, "sentinel.lanrinor.com" for the backup server, "nosentinelserver" for local) as
// HKLM\Software\Datos LicenseServer; a named server being replaced is kept as #LicenseServer, which
// SentinelServerFacade offers again. No argument: nothing is set, exit code 1.
using Microsoft.Win32;

static class Program
{
    static int Main(string[] args)
    {
        string server = string.Join(" ", args).Trim();
        if (server.Length == 0) return 1;
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Datos"))
        {
            string old = key.GetValue("LicenseServer") as string;
            if (!string.IsNullOrEmpty(old) && old != "nosentinelserver" && old != "sentinel.lanrinor.com")
                key.SetValue("#LicenseServer", old);
            key.SetValue("LicenseServer", server);
        }
        return 0;
    }
}
