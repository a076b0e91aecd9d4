/*
 * Checks what startup leaves behind: the logged-on user, a registered IUserService, the
 * second-level entries of the main menu, the main form's title in multi-site mode, and how
 * Program.GetArgument reads command-line switches.
 */
using System.Linq;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Platform;
using GalviDex.Platform.WTEntities;
using Xunit;

namespace GalviDex.Tests
{
    /// <summary>
    /// Test classes in the xUnit collection "App" do not run in parallel with each other, which
    /// matters because these tests change static flags such as LanriNorApp.IsMultiSiteMode.
    /// </summary>
    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void StartLogsOnPreviousUserAndOffersEveryEntryForm()
        {
            Assert.Equal("Admin", WTTechApplication.appUser.Name);
            Assert.NotNull(LanriNorApp.GetInstance<IUserService>());
            var main = Assert.IsAssignableFrom<IWTMainForm>(WTForms.MainAppForm);
            // Only the drop-down items under each top-level menu item are collected; the cast
            // expects every top-level item to be a ToolStripMenuItem and throws
            // InvalidCastException otherwise.
            var items = ((Form)main).MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).ToList();
            var entries = items.Select(i => i.Text).ToList();
            Assert.Contains("Users and roles", entries);
            Assert.Contains("Materials", entries);
            // An exact count, so adding or dropping any entry fails the test.
            Assert.Equal(14, entries.Count);
            Assert.False(items.Single(i => i.Text == "Presetting").Enabled); // no presetting licence here
        }

        [Fact]
        public void TitleFollowsTheCurrentSiteInMultiSiteMode()
        {
            var main = (Form)WTForms.MainAppForm;
            LanriNorApp.IsMultiSiteModeEnabled = true;
            LanriNorApp.IsMultiSiteMode = true;
            try
            {
                // Assigning CurrentNr its own value re-runs its setter, and the assertion below
                // expects that to rebuild the title with the site name.
                Site.CurrentNr = Site.CurrentNr;
                Assert.Equal($"GalviDex - Admin [{Site.CurrentSiteName}]", main.Text);
            }
            finally
            {
                // The flags are reset and the setter re-run in finally, so later tests in the
                // collection see the single-site title even if the assertion failed.
                LanriNorApp.IsMultiSiteModeEnabled = LanriNorApp.IsMultiSiteMode = false;
                Site.CurrentNr = Site.CurrentNr;
            }
        }

        [Fact]
        public void ArgumentsAreReadQuotedOrNot()
        {
            string line = "/dbpath:\"C:\\data dir\\LanriNor.mde\" /culture:de-DE /user:Smith";
            Assert.Equal("C:\\data dir\\LanriNor.mde", Program.GetArgument(line, "dbpath"));
            Assert.Equal("de-DE", Program.GetArgument(line, "culture"));
            Assert.Equal("Smith", Program.GetArgument(line, "user"));
            // "u" is a prefix of "user" yet yields null, so a switch only matches its whole name.
            Assert.Null(Program.GetArgument(line, "u"));
        }
    }
}
