/*
 * Starts presetting for a tool list: loads the list, and when the Presetting license and the
 * user's right are both present, shows a modal selection dialog. The static ToolListNr is set in
 * Start and read by the dialog's DataChanged handler, which launches the presetting application
 * with that number and the chosen value.
 */
using GalviDex.Platform.WTEntities;
using System.Windows.Forms;
using GalviDex.Base;
using Shared = GalviDex.Shared;
using GalviDex.Base.UI;

namespace GalviDex.Platform.WTProcess
{
    public static class WTPresetting
    {
        private static int ToolListNr;

        public static void Start(long? toolListNr, Shared.UIConstants.SkinIds contextId = Shared.UIConstants.SkinIds.Processes)
        {
            // Without a tool list number nothing is loaded and no dialog opens.
            if (!toolListNr.HasValue) return;
            ToolListNr = (int)toolListNr;

            var toolList = new ToolListBase(null, toolListNr.Value);
            toolList.FillData(true);

            if (ModuleLicense.IsRegistered(ModuleLicense.licType.Presetting) && WTTechApplication.appUser.GetRight("Presetting"))
            {
                var frm = new Controls.frmPresetSelect(contextId, toolList.PresetFileDef);
                frm.DataChanged += PresetSelected;
                frm.BringToFront();
                frm.ShowDialog();
                // Unsubscribing after the modal dialog closes keeps the static handler from
                // staying attached to the disposed form.
                frm.DataChanged -= PresetSelected;
                frm.Dispose();
            }
        }

        private static void PresetSelected(object sender, SearchValueEventArgs<object> searchValueEventArgs)
        {
            // Uses ToolListNr from the Start call that opened the dialog, with the selected value
            // passed as text.
            var appLauncher = new WTPresettingAppLauncher(ToolListNr, searchValueEventArgs.Value.ToString());
            appLauncher.LaunchWithErrorRep();
        }
    }
}
