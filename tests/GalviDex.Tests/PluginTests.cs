/*
 * Tests the CAM plug-in the way its host calls it. The data store is opened and queried for seeded
 * cut data, and the values are checked under the host's property keys. The selection dialog is
 * then answered with OK and with Cancel. Each modal dialog is driven by the generic Answer helper:
 * a WinForms timer ticks inside the dialog's modal loop, finds the visible CutDataChoiceForm and
 * clicks the button the test chooses. Any exception from that click is rethrown once the dialog
 * has returned.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GalviDex.WTTopSolidCAM.Plugin.CuttingConditions;
using GalviDex.WTTopSolidCAM.Plugin.Dialogs;
using TopSolid.Cam.NC.Kernel.TX;
using TopSolid.Cam.NC.Kernel.TX.Tools.Plugin;
using Xunit;

namespace GalviDex.Tests
{
    /// <summary>The TopSolid CAM plug-in, driven as the host (stubs/topsolid) drives it.</summary>
    [Collection("App")]
    public class PluginTests
    {
        [Fact]
        public void DataStoreListsCutDataMappedAndUiReturnsPickedRowOrNullOnCancel()
        {
            // The data store: the seeded cut data (GalviDex/db/WTData.sql), mapped to the host's keys.
            var store = new CuttingConditionsDB();
            // The calls run in the host's order: start the session, build the properties store,
            // then the cutting-conditions store; FinalizeSession then EndSession close the
            // session.
            Assert.True(store.StartSession());
            store.MakePropertiesStore();
            Assert.True(store.MakeCuttingConditionsDataStore());
            var rows = Assert.IsType<DataView>(store.DataSource);
            Assert.Equal(rows.Count, store.Count);
            Assert.Equal(store.Count, store.CuttingConditions.Count());
            // xUnit's Subset takes the expected superset first, so this requires that cut data 1,
            // 2 and 3 are all among the Nr values, while other rows may also exist.
            Assert.Subset(rows.Cast<DataRowView>().Select(r => (long)r["Nr"]).ToHashSet(), new[] { 1L, 2L, 3L }.ToHashSet());

            // GetIndex takes a position in the view, not an Nr, so IndexOf converts Nr 1 to its
            // row position first.
            ObjectDictionary roughing = store.GetIndex(IndexOf(rows, 1));
            Assert.Equal(180.0, roughing[PluginProperties.CuttingSpeed]);
            Assert.Equal(2865.0, roughing[PluginProperties.RevolutionPerMinute]);
            // These values are consistent with each other: 2865 rpm × 0.4 per revolution = 1146,
            // and 0.4 / 0.1 per tooth = 4 teeth.
            Assert.Equal(1146.0, roughing[PluginProperties.FeedRate]);
            Assert.Equal(0.4, roughing[PluginProperties.FeedPerRevolution]);   // fz * z
            Assert.Equal(0.1, roughing[PluginProperties.FeedPerTooth]);
            Assert.Equal(10.0, roughing[PluginProperties.AxialCuttingDepth]);
            Assert.Equal(5.0, roughing[PluginProperties.RadialCuttingDepth]);
            Assert.Equal(true, roughing[PluginProperties.Coolant]);
            Assert.Equal("Emulsion", roughing[PluginProperties.CoolantMode]);
            Assert.False(roughing.ContainsKey(PluginProperties.CoolantPressure));   // CutData holds none
            Assert.Equal(false, store.GetIndex(IndexOf(rows, 2))[PluginProperties.Coolant]);
            store.FinalizeSession();
            store.EndSession();

            // The selection UI: the user picks cut data 3 and presses OK, then presses Cancel.
            var ui = new CuttingConditionsUI();
            Assert.NotNull(ui.Icon);
            Assert.Equal(DialogResult.OK, Answer(ui, form =>
            {
                form.Grid.SelectedValue = 3L;
                Assert.Equal("Roughing", form.Grid.SelectedRows[0].Cells["TypeOfCut"].FormattedValue);
                return (Button)form.AcceptButton;
            }));
            Assert.Equal(250.0, ui.SelectedCuttingConditions[PluginProperties.CuttingSpeed]);
            Assert.Equal(40.0, ui.SelectedCuttingConditions[PluginProperties.RadialCuttingDepth]);
            Assert.Equal("Compressed air", ui.SelectedCuttingConditions[PluginProperties.CoolantMode]);

            // The same UI object is reused, so this also shows that Cancel clears the selection
            // that the earlier OK left behind.
            Assert.Equal(DialogResult.Cancel, Answer(ui, form => (Button)form.CancelButton));
            Assert.Null(ui.SelectedCuttingConditions);
            // The static entry point goes through the same dialog and returns null when the user
            // cancels.
            Assert.Null(Answer(form => (Button)form.CancelButton, () => LanrinorCuttingConditions.GetCuttingConditions(new ObjectDictionary())));
        }

        /// <summary>
        /// Each row maps to its own position when its Nr matches and to -1 otherwise; Single throws
        /// if the Nr is missing or appears twice.
        /// </summary>
        private static int IndexOf(DataView rows, long nr) =>
            rows.Cast<DataRowView>().Select((r, i) => (long)r["Nr"] == nr ? i : -1).Single(i => i >= 0);

        private static DialogResult Answer(CuttingConditionsUI ui, Func<CutDataChoiceForm, Button> press) =>
            Answer(press, () => ui.ShowCuttingConditions(null, new ObjectDictionary(), "", "", null));

        /// <summary>Runs show (which opens the dialog modally) and, once the dialog is up, presses the button press chooses.</summary>
        private static T Answer<T>(Func<CutDataChoiceForm, Button> press, Func<T> show)
        {
            // This holds an exception thrown on the UI thread inside the tick, so it can be
            // rethrown after the modal call returns.
            Exception failure = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only a visible form counts, so a tick before the dialog is shown just waits
                    // for the next tick 100 ms later.
                    var form = Application.OpenForms.OfType<CutDataChoiceForm>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    // The timer is stopped before the click, so the button is pressed exactly once
                    // even if the dialog stays open.
                    timer.Stop();
                    // If choosing or clicking the button fails, the form is closed so show() can
                    // return instead of blocking.
                    try { press(form).PerformClick(); }
                    catch (Exception ex) { failure = ex; form.Close(); }
                };
                timer.Start();
                T result = show();
                // If the timer never found the dialog, failure stays null and the result of show()
                // is returned unchanged.
                if (failure != null) throw failure;
                return result;
            }
        }
    }
}
