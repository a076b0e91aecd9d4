using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Platform;
using GalviDex.Platform.WTEntities;
using Ninject;
using Ninject.Modules;

[assembly: InternalsVisibleTo("GalviDex.Tests")]

namespace GalviDex
{
    /// <summary>
    /// The start: reads the arguments the launchers pass (/dbpath:"…" /culture:… /user:…), opens the
    /// data and language, logs the user on, builds the kernel and runs the main window.
    /// </summary>
    internal static class Program
    {
        private static readonly Logger log = LogManager.GetLogger(typeof(Program));

        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            try
            {
                Start(string.Join(" ", args));
            }
            catch (Exception ex)
            {
                log.Error("Start failed: {0}", ex);
                WTForms.ErrorMsgBoxW(WTDebug.GetInnerExceptionsMessages(ex), "GalviDex");
                return 1;
            }
            Application.Run((Form)WTForms.MainAppForm);
            LocalSettings.GetInstance().WriteToXml();
            return 0;
        }

        /// <summary>The value of /name: (quoted or not), or null.</summary>
        internal static string GetArgument(string commandLine, string name)
        {
            Match m = Regex.Match(commandLine, $@"[/-]{name}:(""(?<v>[^""]*)""|(?<v>\S*))", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups["v"].Value : null;
        }

        internal static void Start(string commandLine)
        {
            string dbPath = GetArgument(commandLine, "dbpath");
            if (!string.IsNullOrEmpty(dbPath)) WTIO.LanriNorMDEPath = dbPath;
            WTApplication.culture = GetArgument(commandLine, "culture") ?? "";

            WTApplication.InitializeSynchronous("LanriNor", "WTT", true);

            var localSettings = LocalSettings.GetInstance();
            localSettings.ReReadFromXml();
            Site.FixSavedSiteNr(); // a saved site that does not exist (0 on a new machine) becomes the first licensed site
            LanriNorApp.IsMultiSiteModeEnabled = ModuleLicense.NumberOfLicensedSites() > 1; // the licence allows more than one site
            LanriNorApp.IsMultiSiteMode = true; // stays false unless enabled (LanriNorApp.IsMultiSiteMode)
            WTApplication.UserId = GetArgument(commandLine, "user") ?? GetArgument(commandLine, "u")
                ?? (localSettings.UseAutoLogon ? localSettings.PreviousUser : null);
            AppUser user = string.IsNullOrEmpty(WTApplication.UserId) ? null : AppUser.GetUserByName(WTApplication.WTDP, WTApplication.UserId);
            if (user == null || user.PHash == user.CreateNoLoginHash())
                throw new WTApplicationException("User '{0}' cannot log on.", WTApplication.UserId);
            WTTechApplication.appUser = user;
            TempSettings.GetInstance().UserName = user.Name;
            WTID.CreateCompatibilityViews(WTApplication.WTDP); // the session's ID lists, as the reporting program reads them (/id:IDList)
            localSettings.PreviousUser = user.Name;

            LanriNorApp.InitNinject(new MainModule());
            var mainForm = LanriNorApp.GetInstance<MainForm>();
            mainForm.Shown += (s, e) => ShowStartupWarnings(localSettings, mainForm);
            WTForms.MainAppForm = mainForm;
        }

        /// <summary>The warnings of the start, unless their "don't show again" flag is set; owned by the main window, so they stay on top of it.</summary>
        private static void ShowStartupWarnings(LocalSettings localSettings, Form owner)
        {
            if (!localSettings.NoDispSOld && !HardwareProtection.SentinelDriverVersion(out _))
                SOMessageBox.GetSOldInstance().Show(owner);
            float size = 0, limit = 0;
            string[] targets = null;
            var dbInfo = new DataSourceDBInfo(WTApplication.WTDP);
            if (!localSettings.NoDispDBSize && dbInfo.SizeInfo(ref size, ref limit, ref targets) && size > limit)
                new DBSizeCheckSOMessageBox(dbInfo.Type().ToString(), limit, targets).Show(owner);
        }

        private class MainModule : NinjectModule
        {
            public override void Load()
            {
                Bind<MainForm>().ToSelf().InSingletonScope();
                Bind<IWTMainForm>().ToMethod(c => c.Kernel.Get<MainForm>());
            }
        }
    }
}
