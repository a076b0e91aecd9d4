/*
 * Opens a WTInputBoxForm without a modal loop and pumps messages once so it lays out. The test
 * then checks that the second constructor argument appears in the title bar, and that clicking the
 * accept button sets DialogResult.OK and returns the initial value.
 */
using System.Windows.Forms;
using GalviDex.Base.UI.Forms;
using GalviDex.Shared.UIConstants;
using Xunit;

namespace GalviDex.Tests
{
    [Collection("App")]
    public class FormsTests
    {
        [Fact]
        public void InputBoxShowsItsCaptionInTheTitlebarAndReturnsTheTextOnOk()
        {
            using (var form = new WTInputBoxForm("Tool list", "Presetting", "7", skinId: SkinIds.Processes))
            {
                form.Show();
                // Without this pump the title bar is not yet updated when it is read.
                Application.DoEvents();
                Assert.Equal("Presetting", form.Titlebar.Text);
                ((IButtonControl)form.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("7", form.Value);
            }
        }
    }
}
