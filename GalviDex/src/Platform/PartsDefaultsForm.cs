using System;
using System.Linq;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Search;
using GalviDex.Base.UI.Controls;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform
{
    [WTLanguageInfo("WTT")]
    public partial class PartsDefaultsForm : WTSearchFormBase
    {
    private PartsDefaults partsDefaults;
        public PartsDefaultsForm(PartsDefaults _partsDefaults = null)
        {
            InitializeComponent();
            // The designer put the fields on the form itself, under the title bar and the empty view
            // container, and the buttons beyond its fixed width: they are brought into view.
            WTViewContainer.SendToBack();
            foreach (Control c in Controls) if (c != Titlebar && c != WTViewContainer) c.Top += Titlebar.Height;
            MinimumSize = MaximumSize = new System.Drawing.Size(btnCancel.Right + 12, btnCancel.Bottom + 17);
            Load += OnLoad;
            // Without a record to edit, a new one is created and flagged virtual, so btnOK_Click
            // inserts it rather than updating.
            partsDefaults = _partsDefaults ?? new PartsDefaults() { IsVirtual = true};
    }
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            LoadCombos();
        }
    private void LoadCombos()
    {
      cboFieldName.DataSource = partsDefaults.DBMeta.GetUserVisibleFields().ToList();
      MaskBaseList maskList = new MaskBaseList(null);
      maskList.Load();
      cboMask.DataSource = maskList;
      cboMask.DisplayMember = "Code";
      cboMask.ValueMember = "Nr";
      // The record's choices are shown, and the sub-masks follow the chosen mask.
      cboMask.SelectedIndexChanged += (s, e) => LoadMasksSub();
      if (partsDefaults.FieldName != null) cboFieldName.SelectedItem = partsDefaults.FieldName;
      if (partsDefaults.MaskNr.HasValue) cboMask.SelectedValue = (int)partsDefaults.MaskNr.Value;
      LoadMasksSub();
      if (partsDefaults.MasksSubNr.HasValue) cboMasksSub.SelectedValue = partsDefaults.MasksSubNr.Value;
      txtDefaultValue.Text = partsDefaults.ValC;
    }
    private void LoadMasksSub()
    {
      var masksSub = new WTDataBoundList<MasksSub>(WTDP);
      masksSub.Load();
      cboMasksSub.DataSource = masksSub.Where(ms => (int)ms.MaskNr == (cboMask.SelectedValue as int? ?? 0)).OrderBy(ms => ms.MasksSubCode).ToList();
      cboMasksSub.DisplayMember = "MasksSubCode";
      cboMasksSub.ValueMember = "Nr";
    }
    private void EnableControls()
    {
     

    }
    private void btnOK_Click(object sender, EventArgs e)
    {
      // The choices reach the record; the mask first, as a sub-mask holds it to the sub-mask's own.
      partsDefaults.FieldName = cboFieldName.SelectedItem as string;
      partsDefaults.MasksSubNr = null;
      partsDefaults.MaskNr = (short?)(cboMask.SelectedValue as int?);
      partsDefaults.MasksSubNr = cboMasksSub.SelectedValue as short?;
      partsDefaults.ValC = txtDefaultValue.Text;
      // A virtual record is not stored yet, so it gets an insert. Any other record gets an update.
      if (partsDefaults.IsVirtual)
      {
        partsDefaults.IsVirtual = false; // DBInsert skips virtual records
        partsDefaults.DBInsert();
        ChangeData();
      }
      else
      {
        partsDefaults.DBUpdate();
        ChangeData();
      }
    }
    protected override object SelectedValue => partsDefaults;
  }
}
