/*
 * Builds the main window's menu in the constructor. Each menu is a list of caption and action
 * pairs that AddMenu turns into items. AddMenu names each item from its caption and shows any
 * exception from an action in an error box. The title follows the current site through the
 * CurrentSiteChanged event, which is unsubscribed when the form is disposed. MenuLocked,
 * CloseAllSubforms and SetBGImage are the members of IWTMainForm.
 */
using System;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Platform;
using GalviDex.Platform.Controls;
using GalviDex.Platform.WTEntities;
using GalviDex.Platform.WTProcess;
using Ninject.Parameters;

namespace GalviDex
{
    /// <summary>
    /// The main window: a menu that opens the program's entry forms.
    /// </summary>
    public class MainForm : Form, IWTMainForm
    {
        private readonly MenuStrip menu = new MenuStrip { Name = "menu" };

        public MainForm()
        {
            Name = "MainForm";
            SetTitle(this, EventArgs.Empty);
            LocalSettings.GetInstance().CurrentSiteChanged += SetTitle; // the title names the current site in multi-site mode
            // LocalSettings keeps its handler list beyond the form's life, so without this it
            // would keep calling SetTitle on a disposed form.
            Disposed += (s, e) => LocalSettings.GetInstance().CurrentSiteChanged -= SetTitle;
            Width = 900;
            Height = 600;
            Icon = resdata.img.LANRINOR;
            AddMenu("Administration",
                ("Users and roles", () => new frmAppUsers().Show()),
                ("Change password", () => LanriNorApp.GetInstance<ChangePassword>().ShowDialog()),
                ("Licence server", () => LanriNorApp.GetInstance<SetSentinelServer>().ShowDialog()),
                ("Revision control", () => LanriNorApp.GetInstance<RCSettingsForm>().ShowDialog()));
            // Sub-masks opens the sub-mask picker only when a mask was chosen; a cancelled first
            // picker gives null and ends the action.
            AddMenu("Master data",
                ("Materials", () => EditMaterialForm.GetInstance().Show()),
                ("Classes", () => ClassSearch.GetInstance().Show()),
                ("Part defaults", () => new PartsDefaultsForm().ShowDialog()),
                ("Sub-masks", () => { short? mask = new MaskSelectForm().GetMaskNr(); if (mask.HasValue) new MaskSubSelectForm().GetMaskNr(mask.Value); }));
            AddMenu("Sites",
                ("New site", () => new SiteForm().ShowDialog()),
                ("Rename site", () => new SiteForm(new Platform.WTEntities.Site(WTApplication.WTDP, Platform.WTEntities.Site.CurrentNr).FillData() as Platform.WTEntities.Site).ShowDialog()),
                ("Current site", () =>
                {
                    var select = new CurrentSiteSelect(WTApplication.WTDP, Platform.WTEntities.Site.CurrentNr);
                    // A choice in the dialog is written straight to Site.CurrentNr.
                    select.SiteChanged += (s, e) => Platform.WTEntities.Site.CurrentNr = e.Value;
                    select.ShowDialog();
                }));
            // The Tools item is kept so that its Presetting entry can be found below under the
            // name AddMenu gives it, "mnuPresetting". AskNumber gives null on cancel or bad input,
            // and that null is passed on to WTPresetting.Start.
            var tools = AddMenu("Tools",
                ("Experts", () => LanriNorApp.GetInstance<ExpertSelectForm>(new ConstructorArgument("entityName", "Tool")).Show()),
                ("Presetting", () => WTPresetting.Start(AskNumber("Tool list"))),
                ("Catalog import", () =>
                {
                    var ofd = new OpenFileDialog { Filter = "Catalog (*.mdb;*.mde)|*.mdb;*.mde" };
                    if (ofd.ShowDialog() != DialogResult.OK) return;
                    // opened and its owners read here, so a file that is no catalog database fails before the picker (whose Load would throw)
                    var catalog = WTDataProvider.GetInstance(ofd.FileName, openConnectionImmediately: true);
                    new OwnersForCatalogs(catalog).Load();
                    var owners = new SelectOwnerForm(catalog);
                    int? owner = null;
                    // The owner is taken from the last DataChanged event; the import runs only
                    // after OK and once an owner was chosen.
                    owners.DataChanged += (s, e) => owner = e.ValueAsInt;
                    if (owners.ShowDialog() == DialogResult.OK && owner.HasValue)
                        Platform.Catalog.CatalogFactory.GetCatalog(WTApplication.WTDP, owner.Value).Import(ofd.FileName, new System.Collections.Generic.List<string>
                            { "Owner", "MatchCodes", "MatGroups1", "MatGroups2", "MatClasses", "Groups", "PartPics", "Masks", "MasksSub", "PartsDefaults", "PartsValidation", "PartsDimming", "Parts" });
                }));
            Controls.Add(menu);
            MainMenuStrip = menu;
            // Presetting follows the rule of the screens' presetting controls: licence mode, Presetting module, role right
            tools.DropDownItems["mnuPresetting"].Enabled = WTForms.AdjustPresettingControls(new Control[0], WTTechApplication.appUser.GetRight("Presetting"));
        }

        private void SetTitle(object sender, EventArgs e)
        {
            Text = $"GalviDex - {WTTechApplication.appUser?.Name}{LanriNorApp.CurrentSiteDisplayString}";
        }

        private ToolStripMenuItem AddMenu(string caption, params (string Caption, System.Action Open)[] entries)
        {
            var top = new ToolStripMenuItem(caption);
            foreach (var entry in entries)
            {
                var open = entry.Open;
                // Item names are "mnu" plus the caption without spaces, e.g. "Catalog import"
                // becomes "mnuCatalogimport". Two captions that differ only in their spaces would
                // get the same name.
                top.DropDownItems.Add(new ToolStripMenuItem(entry.Caption, null, (s, e) =>
                {
                    try { open(); }
                    catch (System.Exception ex) { WTForms.ShowErrorMessageBox(WTDebug.GetInnerExceptionsMessages(ex)); }
                }) { Name = "mnu" + entry.Caption.Replace(" ", "") });
            }
            menu.Items.Add(top);
            return top;
        }

        /// <summary>A number the user types, or null on cancel.</summary>
        private static long? AskNumber(string caption)
        {
            string answer = GalviDex.Base.UI.Forms.WTInputBoxForm.Show(caption, caption, Shared.UIConstants.SkinIds.Processes);
            // "42" gives 42; empty input, "12a" or a cancelled box gives null.
            return long.TryParse(answer, out long nr) ? nr : (long?)null;
        }

        public bool MenuLocked
        {
            get { return !menu.Enabled; }
            // Locking disables the whole menu strip, and the getter reads the same flag back.
            set { menu.Enabled = !value; }
        }

        public void CloseAllSubforms(Form except)
        {
            // Closing a form removes it from Application.OpenForms; BeginInvoke defers each Close
            // until the loop is done, so the collection does not change while it is being
            // enumerated.
            foreach (Form f in Application.OpenForms)
                if (f != this && f != except && f.Visible) f.BeginInvoke((System.Action)f.Close);
        }

        public void SetBGImage()
        {
            BackgroundImage = resdata.img.wtbg;
            BackgroundImageLayout = ImageLayout.Center;
        }
    }
}
