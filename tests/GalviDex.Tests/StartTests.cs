using System.Linq;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Platform;
using Xunit;

namespace GalviDex.Tests
{
    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void StartLogsOnPreviousUserAndOffersEveryEntryForm()
        {
            Assert.Equal("Admin", WTTechApplication.appUser.Name);
            Assert.NotNull(LanriNorApp.GetInstance<IUserService>());
            var main = Assert.IsAssignableFrom<IWTMainForm>(WTForms.MainAppForm);
            var entries = ((Form)main).MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Select(i => i.Text).ToList();
            Assert.Contains("Users and roles", entries);
            Assert.Contains("Materials", entries);
            Assert.Equal(17, entries.Count);
        }

        [Fact]
        public void ArgumentsAreReadQuotedOrNot()
        {
            string line = "/dbpath:\"C:\\data dir\\LanriNor.mde\" /culture:de-DE /user:Smith";
            Assert.Equal("C:\\data dir\\LanriNor.mde", Program.GetArgument(line, "dbpath"));
            Assert.Equal("de-DE", Program.GetArgument(line, "culture"));
            Assert.Equal("Smith", Program.GetArgument(line, "user"));
            Assert.Null(Program.GetArgument(line, "u"));
        }
    }
}
