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

    }
    private void EnableControls()
    {
     

    }
    private void btnOK_Click(object sender, EventArgs e)
    {
      // A virtual record is not stored yet, so it gets an insert. Any other record gets an update.
      if (partsDefaults.IsVirtual)
      {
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
