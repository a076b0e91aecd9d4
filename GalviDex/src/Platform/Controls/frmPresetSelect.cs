/*
 * Dialog for choosing a presetting file definition. PresetROCombo lists the names of WTPS*.xml
 * files in a folder together with a blank entry, sorted with the current culture. On load the form
 * preselects the given initial value and confirms right away when there is nothing real to choose.
 * SelectedValue exposes the chosen name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GalviDex.Base;
using GalviDex.Base.UI.Search;
using GalviDex.Shared;

namespace GalviDex.Platform.Controls
{
    [WTLanguageInfo("PCS")]
    public partial class frmPresetSelect : WTSearchFormBase
    {
        private static readonly Logger log = Base.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Null when no item is selected.
        /// </summary>
        protected override object SelectedValue => ((PresetFileDefinition)cboPresetFileDef.SelectedItem)?.PresetFileName;

        private readonly string InitialValue;

        private frmPresetSelect()
        {
            InitializeComponent();
        }

        public frmPresetSelect(UIConstants.SkinIds skinId, string initialValue) : this()
        {
            Skin = Base.Skin.GetSkin(skinId);
            InitialValue = initialValue;
            btnOK.Click += (_, __) => btnOK_ClickedProc();
        }

        private void frmPresetSelect_Load(object sender, EventArgs e)
        {
            cboPresetFileDef.LoadDS(WTDataPaths.PresetDefs);
            cboPresetFileDef.SelectedValue = InitialValue;
            // Auto-confirms when a count of 1 means only the blank entry exists, or a count of 2
            // means the blank entry plus one file.
            if (cboPresetFileDef.HasSingleFileValue || cboPresetFileDef.HasSingleEmptyValue) btnOK_ClickedProc();
        }

        protected override void btnOK_ClickedProc()
        {
            // Shows a wait cursor while the base confirmation runs.
            using (new WaitingCursor(this))
                base.btnOK_ClickedProc();
        }
    }

    public class PresetROCombo : Base.UI.Controls.WTComboBox
    {
        private static readonly Logger log = Base.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PresetROCombo()
        {
        }

        public void LoadDS(string presetSearchPath)
        {
            DataSource = GetDataSource(presetSearchPath);
        }

        /// <summary>
        /// Both counts include the blank entry that GetDataSource always adds.
        /// </summary>
        public bool HasSingleEmptyValue => ((List<PresetFileDefinition>)DataSource).Count == 1;

        public bool HasSingleFileValue => ((List<PresetFileDefinition>)DataSource).Count == 2;

        private static List<PresetFileDefinition> GetDataSource(string presetSearchPath)
        {
            // A missing folder gives a list holding only the blank entry.
            var files = Directory.Exists(presetSearchPath)
                ? Directory.GetFiles(presetSearchPath, "WTPS*.xml")
                : new string[0];

            // Starts with a single-space entry; the capacity covers it plus one slot per file.
            var result = new List<PresetFileDefinition>(files.Length + 1) {new PresetFileDefinition(" ")};

            foreach (var f in files)
            {
                var fname = Path.GetFileName(f);
                // Drops the first 5 characters and the 4-character extension: for "WTPS_Mill.xml",
                // 13 characters long, Substring(5, 4) gives "Mill".
                result.Add(new PresetFileDefinition(fname.Substring(5, fname.Length - 5 - 4)));
            }

            // Sorts by name with the current culture, so the blank entry's final place comes from
            // this comparison, not from being added first.
            result.Sort(new PresetFileDefinitionComparer());

            return result;
        }
    }

    public class PresetFileDefinition
    {
        public string PresetFileName { get; }

        public PresetFileDefinition(string presetFileName)
        {
            this.PresetFileName = presetFileName;
        }
    }

    public class PresetFileDefinitionComparer : IComparer<PresetFileDefinition>
    {
        /// <summary>
        /// A null definition compares as a null name, which string.Compare orders before any
        /// string.
        /// </summary>
        public int Compare(PresetFileDefinition x, PresetFileDefinition y) =>
            string.Compare(x?.PresetFileName, y?.PresetFileName, StringComparison.CurrentCulture);
    }
}
