/*
 * A single-instance Windows Forms editor for one material record, whose fields are bound to a
 * Material entity. GetInstance reuses the open form or builds a new one, then loads a material by
 * number or clears the current one. LoadData fills a fresh Material and swaps it in only if
 * filling succeeds; the content panel is hidden whenever no material is current. Saves, additions
 * and deletions are reported to the shared WTEntityChangeObserver. The search button opens a
 * MaterialForm child: its commit and cancel events send a chosen number and class back here, and
 * the header's previous/next buttons step through its search entries.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using GalviDex.Base;
using GalviDex.Platform;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform
{
    [WTLanguageInfo("WTT"), SkinInfo(Shared.UIConstants.SkinIds.Tooling)]
    public class EditMaterialForm : WTEntityForm, INewDataApplicable
    {
        private static readonly Logger log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

        #region Instance
        /// <summary>
        /// Shared form instance; FormClosing resets it to null, so the next GetInstance call builds
        /// a new form.
        /// </summary>
        private static EditMaterialForm instance = null;

        /// <summary>
        /// A null number clears the current material, and asking for the material already shown
        /// skips the reload. Example: with material 17 loaded, GetInstance(17) keeps the form as
        /// is, while GetInstance(18) calls LoadData(18).
        /// </summary>
        public static EditMaterialForm GetInstance(int? newMatNr = null)
        {

            if (instance == null || instance.IsDisposed)
                instance = new EditMaterialForm();

            if (newMatNr != null)
            {
                if (instance.CurrentMaterial == null || instance.CurrentMaterial.Nr != newMatNr)
                    instance.LoadData((int)newMatNr);
            }
            else
                instance.CurrentMaterial = null;

            return instance;
        }
        #endregion

        /// <summary>
        /// Child search form; it stays null until the first search click, so btnPrev_Click and
        /// btnNext_Click rely on that click having happened.
        /// </summary>
        private MaterialForm mf;

        #region Constructors
        /// <summary>
        /// Private constructor
        /// </summary>
        private EditMaterialForm()
        {
            Initialize();
        }
        #endregion

        private void Initialize()
        {
            InitializeComponent();

            SetupHeaderPanelsLayout(rbpNavigation, rbpSearch, rbpDataset);

            CurrentEntity = null;

            // Maps each Material property to its control, with the extra arguments passed on to
            // BindingFormat; the class combo uses format "G" and a default value of 2.
            BindingFormats = new BindingFormat[] {
                new BindingFormat("Nr", this.txt_Nr),
                new BindingFormat("MatClassNrAsInt", this.cboClassNr, fmt:"G", defaultValue:2),
                new BindingFormat("Description", this.txt_Description, 30),
                new BindingFormat("Quality", this.txt_Quality, 30),
                new BindingFormat("StNr", this.txt_StNr, 20),
                new BindingFormat("DIN", this.txt_DIN, 20),
                new BindingFormat("AFNOR", this.txt_AFNOR, 20),
                new BindingFormat("BS", this.txt_BS, 20),
                new BindingFormat("JIS", this.txt_JIS, 20),
                new BindingFormat("SS", this.txt_SS, 20),
                new BindingFormat("GOST", this.txt_GOST, 20),
                new BindingFormat("UNS", this.txt_UNS, 20),
                new BindingFormat("USA", this.txt_USA, 20),
                new BindingFormat("User", this.txt_User, 20),
                new BindingFormat("UNI", this.txt_UNI, 20)
            };

            btnCopy.Visible = false;

            this.Text = WTLang.GetEntry(this.Name, this.Name).Caption;
        }

        protected override void CurrentEntityChangedProc(WTDataBound currentEntity)
        {
            Refresh();
        }

        protected override WTDataBound GetEntityInstance()
        {
            // A new, unsaved material starts with number 0, an empty description and the lowest
            // existing material class number.
            return new Material(this.WTDP, 0) { Description = "", MatClassNr = MatClass.GetInstance().GetMinNr() };
        }

        /// <summary>
        /// Saves pending edits without raising the entity-changed procedure before switching
        /// records, so edits to the old record are kept.
        /// </summary>
        private void refreshContent(int matNr)
        {
            SaveData(true);
            LoadData(matNr);
        }

        public override void LoadData(int matNr)
        {
            LoadData(matNr, true);
        }

        /// <summary>
        /// The material is filled into a temporary object and becomes current only after FillData
        /// succeeds. On a WTDataBoundException the flag decides the outcome: true clears the form,
        /// false leaves the previous material displayed.
        /// </summary>
        protected override void LoadData(int matNr, bool unloadEntityIfNotFoundOrFail)
        {
            Material tempMat = new Material(WTDP, matNr);

            try
            {
                tempMat.FillData();
                this.CurrentMaterial = tempMat;
            }
            catch (WTDataBoundException ex)
            {
                log.Debug($"An error happens when filling {nameof(CurrentMaterial)}. Resetting {nameof(CurrentMaterial)}.", ex);

                if (unloadEntityIfNotFoundOrFail)
                {
                    this.CurrentMaterial = null;
                }
            }
        }

        /// <summary>
        /// Ids that do not parse as integers are ignored. The load passes false, so a failed lookup
        /// keeps the material already shown.
        /// </summary>
        public void ApplyNewData(string newID)
        {
            if(int.TryParse(newID, out int matNr))
            {
                LoadData(matNr, false);
            }
        }

        #region Event-/Serviceroutines

        private void EditMaterialForm_Load(object sender, EventArgs e)
        {
            this.cboClassNr.InitializeDataSource(WTDP);
            Refresh();
        }

        /// <summary>
        /// Has no effect when no material is loaded; a null argument would convert to 0.
        /// </summary>
        private void SetMatClassNr(int? matClassNr)
        {
            if (CurrentMaterial != null)
                CurrentMaterial.MatClassNr = Convert.ToInt64(matClassNr);
        }

        /// <summary>
        /// Aktualisiert die Daten des Formulars.
        /// Ist für das speichern von Datensätzen bestimmt und sollte nicht zum aktualisieren des Formulars, also zum aufrufen
        /// der CurrentEntityChanged-Procedure benutzt werden!
        /// </summary>
        protected override bool SaveData(bool ignoreEntityChanged)
        {
            // Other views are notified only when the base save reports success.
            bool saved = base.SaveData(ignoreEntityChanged);
            
            if (saved)
                WTEntityChangeObserver.GetInstance().NotifyMaterialChanged(CurrentMaterial, CurrentMaterial.NrAsInt, UpdateMode.ById, EntityState.Modified);

            return saved;
        }

        private void btnSearchMaterials_Click(object sender, EventArgs e)
        {
            SaveData(true);

            // mf is still null on the first click, and only then are the header's prev/next
            // buttons wired, so they are not attached twice.
            bool initializeParentFormData = (mf == null);

            // Stores the current class selection in AppUserSel.SelMatFormDMC for use by the search
            // form.
            if (CurrentMaterial != null && !string.IsNullOrEmpty(this.cboClassNr.CurrentDMC))
                AppUserSel.SelMatFormDMC = cboClassNr.CurrentDMC;

            mf = MaterialForm.GetInstance(MaterialFormPreviewMode.SelectAndPreview);
            mf.DataCommitted += mf_DataCommitted;
            mf.Cancelled += mf_Cancelled;

            // Registers the search form as a child of this form.
            ChildForms.Add(mf);

            if (initializeParentFormData)
            {
                this.wtMasterDataHeader.PrevButtonClick += btnPrev_Click;
                this.wtMasterDataHeader.NextButtonClick += btnNext_Click;
            }

            mf.Show();
            mf.Activate();
        }
        private void mf_Cancelled(object sender, EventArgs e)
        {
            ViewPrevNextControls(false);
            Activate();
        }
        private void mf_DataCommitted(object sender, MaterialFormResult e)
        {
            // Prev/next controls stay visible unless the result asks to hide them.
            ViewPrevNextControls(!e.Hide);

            // The material is loaded before the class is applied, so a class returned by the
            // search overrides the loaded material's class.
            if (e.MatNr.HasValue)
                refreshContent(e.MatNr.Value);
            if (e.ClassNr.HasValue)
                SetMatClassNr(e.ClassNr);

            Activate();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            mf.ShowNextSearchEntry();
        }
        private void btnPrev_Click(object sender, EventArgs e)
        {
            mf.ShowPrevSearchEntry();
        }

        private string getNewMaterialDescription()
        {
            // Joins a localized caption with the next free number. Example: if GetMaxNr returns
            // 41, the text ends with 42.
            string newMsg = $"{WTLang.GetEntry("WTTECH", "Msg", "002", true).Caption} {MaterialBase.GetInstance(WTDP).GetMaxNr(true) + 1}";
            return newMsg;
        }
        #endregion

        /// <summary>
        /// Unless the form was cancelled, edits are saved on close; the singleton is then released.
        /// </summary>
        protected override void WTEntityForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (instance!=null)
            {
                if (!IsCancelled)
                    SaveData(false);
                instance = null;
            }
        }

        /// <summary>
        /// The previous record is saved first, then the base adds the new entity, which becomes
        /// current and is announced as Added.
        /// </summary>
        protected override void AddNewEntity(WTDataBound newEntity)
        {
            SaveData(false);
            base.AddNewEntity(newEntity);

            WTEntityChangeObserver.GetInstance().NotifyMaterialChanged(CurrentMaterial, CurrentMaterial.NrAsInt, UpdateMode.ById, EntityState.Added);
        }

        protected override void DeleteData()
        {
            // The notification comes first, while CurrentMaterial still holds the number of the
            // record being deleted; afterwards the globally selected material key is cleared.
            WTEntityChangeObserver.GetInstance().NotifyMaterialChanged(null, CurrentMaterial.NrAsInt, UpdateMode.ById, EntityState.Deleted);

            base.DeleteData();

            SelectedEntity<Material>.KeyValue = null;
        }

        public override WTDataBound CurrentEntity
        {
            get
            {
                return base.CurrentEntity;
            }
            // Also toggles the content panel. The null check covers assignments made before
            // InitializeComponent has created the panel.
            set
            {
                base.CurrentEntity = value;

                if (pnl_Content != null)
                {
                    pnl_Content.Visible = value != null;
                }
            }
        }

        /// <summary>
        /// Typed view of CurrentEntity; the cast assumes the entity is always a Material.
        /// </summary>
        private Material CurrentMaterial
        {
            get { return (Material)CurrentEntity; }
            set { CurrentEntity = value; }
        }

        /// <summary>
        /// Location of this form's reports in the report tree.
        /// </summary>
        protected override string ReportTreeLocation { get { return @"8-Admin\Materials"; } }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases designer components, then lets the base form dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. The form is fixed at 580x465 through equal minimum and maximum sizes,
        /// and the content panel fills the view container. Labels tagged "/T" and the header panels
        /// sit inside the master-data header.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSearchMaterials = new GalviDex.Base.UI.Controls.IconButton();
            this.txt_StNr = new System.Windows.Forms.TextBox();
            this.txt_DIN = new System.Windows.Forms.TextBox();
            this.txt_AFNOR = new System.Windows.Forms.TextBox();
            this.txt_BS = new System.Windows.Forms.TextBox();
            this.txt_JIS = new System.Windows.Forms.TextBox();
            this.txt_SS = new System.Windows.Forms.TextBox();
            this.txt_GOST = new System.Windows.Forms.TextBox();
            this.txt_UNS = new System.Windows.Forms.TextBox();
            this.txt_USA = new System.Windows.Forms.TextBox();
            this.txt_User = new System.Windows.Forms.TextBox();
            this.lblStNr = new System.Windows.Forms.Label();
            this.lblDIN = new System.Windows.Forms.Label();
            this.lblAFNOR = new System.Windows.Forms.Label();
            this.lblBS = new System.Windows.Forms.Label();
            this.lblJIS = new System.Windows.Forms.Label();
            this.lblSS = new System.Windows.Forms.Label();
            this.lblGOST = new System.Windows.Forms.Label();
            this.lblUNS = new System.Windows.Forms.Label();
            this.lblANSI = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.txt_UNI = new System.Windows.Forms.TextBox();
            this.lblUNI = new System.Windows.Forms.Label();
            this.pnl_Content = new System.Windows.Forms.Panel();
            this.txt_Nr = new System.Windows.Forms.TextBox();
            this.cboClassNr = new GalviDex.Platform.Controls.MatClassesComboBox();
            this.txt_Quality = new System.Windows.Forms.TextBox();
            this.lblMatClass = new System.Windows.Forms.Label();
            this.lblQuality = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txt_Description = new System.Windows.Forms.TextBox();
            this.rbpSearch = new GalviDex.Base.UI.Controls.RibbonPanel();
            this.wtMasterDataHeader.SuspendLayout();
            this.WTViewContainer.SuspendLayout();
            this.pnl_Content.SuspendLayout();
            this.rbpSearch.ControlsContainer.SuspendLayout();
            this.rbpSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // wtMasterDataHeader
            // 
            this.wtMasterDataHeader.Controls.Add(this.rbpSearch);
            this.wtMasterDataHeader.Location = new System.Drawing.Point(1, 25);
            this.wtMasterDataHeader.Size = new System.Drawing.Size(578, 85);
            this.wtMasterDataHeader.Controls.SetChildIndex(this.rbpSearch, 0);
            this.wtMasterDataHeader.Controls.SetChildIndex(this.rbpDataset, 0);
            this.wtMasterDataHeader.Controls.SetChildIndex(this.rbpNavigation, 0);
            // 
            // rbpDataset
            // 
            this.rbpDataset.DisplayRightDivider = false;
            this.rbpDataset.Location = new System.Drawing.Point(178, 3);
            this.rbpDataset.Size = new System.Drawing.Size(138, 85);
            // 
            // rbpNavigation
            // 
            this.rbpNavigation.Size = new System.Drawing.Size(80, 85);
            // 
            // Titlebar
            // 
            this.Titlebar.Help = true;
            this.Titlebar.Print = true;
            this.Titlebar.Size = new System.Drawing.Size(578, 24);
            // 
            // WTViewContainer
            // 
            this.WTViewContainer.Controls.Add(this.pnl_Content);
            this.WTViewContainer.Size = new System.Drawing.Size(578, 351);
            // 
            // btnSearchMaterials
            // 
            this.btnSearchMaterials.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearchMaterials.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearchMaterials.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnSearchMaterials.Format = GalviDex.Base.UI.Controls.IconButton.IconButtonFormat.Vertical;
            this.btnSearchMaterials.HighlightOnHover = true;
            this.btnSearchMaterials.Image = global::GalviDex.Platform.cmono.ReadingGlass_48x48;
            this.btnSearchMaterials.Location = new System.Drawing.Point(3, 3);
            this.btnSearchMaterials.Name = "btnSearchMaterials";
            this.btnSearchMaterials.Size = new System.Drawing.Size(58, 64);
            this.btnSearchMaterials.TabIndex = 0;
            this.btnSearchMaterials.Tag = "/T";
            this.btnSearchMaterials.Text = "Materials";
            this.btnSearchMaterials.Click += new System.EventHandler(this.btnSearchMaterials_Click);
            // 
            // txt_StNr
            // 
            this.txt_StNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_StNr.Location = new System.Drawing.Point(405, 11);
            this.txt_StNr.Margin = new System.Windows.Forms.Padding(0);
            this.txt_StNr.Name = "txt_StNr";
            this.txt_StNr.Size = new System.Drawing.Size(150, 20);
            this.txt_StNr.TabIndex = 7;
            // 
            // txt_DIN
            // 
            this.txt_DIN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_DIN.Location = new System.Drawing.Point(405, 30);
            this.txt_DIN.Margin = new System.Windows.Forms.Padding(0);
            this.txt_DIN.Name = "txt_DIN";
            this.txt_DIN.Size = new System.Drawing.Size(150, 20);
            this.txt_DIN.TabIndex = 9;
            // 
            // txt_AFNOR
            // 
            this.txt_AFNOR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AFNOR.Location = new System.Drawing.Point(405, 49);
            this.txt_AFNOR.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.txt_AFNOR.Name = "txt_AFNOR";
            this.txt_AFNOR.Size = new System.Drawing.Size(150, 20);
            this.txt_AFNOR.TabIndex = 11;
            // 
            // txt_BS
            // 
            this.txt_BS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BS.Location = new System.Drawing.Point(405, 73);
            this.txt_BS.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txt_BS.Name = "txt_BS";
            this.txt_BS.Size = new System.Drawing.Size(150, 20);
            this.txt_BS.TabIndex = 13;
            // 
            // txt_JIS
            // 
            this.txt_JIS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_JIS.Location = new System.Drawing.Point(405, 111);
            this.txt_JIS.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.txt_JIS.Name = "txt_JIS";
            this.txt_JIS.Size = new System.Drawing.Size(150, 20);
            this.txt_JIS.TabIndex = 17;
            // 
            // txt_SS
            // 
            this.txt_SS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SS.Location = new System.Drawing.Point(405, 135);
            this.txt_SS.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txt_SS.Name = "txt_SS";
            this.txt_SS.Size = new System.Drawing.Size(150, 20);
            this.txt_SS.TabIndex = 19;
            // 
            // txt_GOST
            // 
            this.txt_GOST.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_GOST.Location = new System.Drawing.Point(405, 154);
            this.txt_GOST.Margin = new System.Windows.Forms.Padding(0);
            this.txt_GOST.Name = "txt_GOST";
            this.txt_GOST.Size = new System.Drawing.Size(150, 20);
            this.txt_GOST.TabIndex = 21;
            // 
            // txt_UNS
            // 
            this.txt_UNS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_UNS.Location = new System.Drawing.Point(405, 173);
            this.txt_UNS.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.txt_UNS.Name = "txt_UNS";
            this.txt_UNS.Size = new System.Drawing.Size(150, 20);
            this.txt_UNS.TabIndex = 23;
            // 
            // txt_USA
            // 
            this.txt_USA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_USA.Location = new System.Drawing.Point(405, 197);
            this.txt_USA.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txt_USA.Name = "txt_USA";
            this.txt_USA.Size = new System.Drawing.Size(150, 20);
            this.txt_USA.TabIndex = 25;
            // 
            // txt_User
            // 
            this.txt_User.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_User.Location = new System.Drawing.Point(405, 216);
            this.txt_User.Margin = new System.Windows.Forms.Padding(0);
            this.txt_User.Name = "txt_User";
            this.txt_User.Size = new System.Drawing.Size(150, 20);
            this.txt_User.TabIndex = 27;
            // 
            // lblStNr
            // 
            this.lblStNr.Location = new System.Drawing.Point(326, 14);
            this.lblStNr.Name = "lblStNr";
            this.lblStNr.Size = new System.Drawing.Size(75, 13);
            this.lblStNr.TabIndex = 6;
            this.lblStNr.Tag = "/T";
            this.lblStNr.Text = "StNr";
            this.lblStNr.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDIN
            // 
            this.lblDIN.Location = new System.Drawing.Point(326, 33);
            this.lblDIN.Name = "lblDIN";
            this.lblDIN.Size = new System.Drawing.Size(75, 13);
            this.lblDIN.TabIndex = 8;
            this.lblDIN.Tag = "/T";
            this.lblDIN.Text = "DIN";
            this.lblDIN.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAFNOR
            // 
            this.lblAFNOR.Location = new System.Drawing.Point(326, 52);
            this.lblAFNOR.Name = "lblAFNOR";
            this.lblAFNOR.Size = new System.Drawing.Size(75, 13);
            this.lblAFNOR.TabIndex = 10;
            this.lblAFNOR.Tag = "/T";
            this.lblAFNOR.Text = "AFNOR";
            this.lblAFNOR.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblBS
            // 
            this.lblBS.Location = new System.Drawing.Point(326, 76);
            this.lblBS.Name = "lblBS";
            this.lblBS.Size = new System.Drawing.Size(75, 13);
            this.lblBS.TabIndex = 12;
            this.lblBS.Tag = "/T";
            this.lblBS.Text = "BS";
            this.lblBS.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblJIS
            // 
            this.lblJIS.Location = new System.Drawing.Point(326, 114);
            this.lblJIS.Name = "lblJIS";
            this.lblJIS.Size = new System.Drawing.Size(75, 13);
            this.lblJIS.TabIndex = 16;
            this.lblJIS.Tag = "/T";
            this.lblJIS.Text = "JIS";
            this.lblJIS.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSS
            // 
            this.lblSS.Location = new System.Drawing.Point(326, 138);
            this.lblSS.Name = "lblSS";
            this.lblSS.Size = new System.Drawing.Size(75, 13);
            this.lblSS.TabIndex = 18;
            this.lblSS.Tag = "/T";
            this.lblSS.Text = "SS";
            this.lblSS.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGOST
            // 
            this.lblGOST.Location = new System.Drawing.Point(326, 157);
            this.lblGOST.Name = "lblGOST";
            this.lblGOST.Size = new System.Drawing.Size(75, 13);
            this.lblGOST.TabIndex = 20;
            this.lblGOST.Tag = "/T";
            this.lblGOST.Text = "GOST";
            this.lblGOST.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUNS
            // 
            this.lblUNS.Location = new System.Drawing.Point(326, 176);
            this.lblUNS.Name = "lblUNS";
            this.lblUNS.Size = new System.Drawing.Size(75, 13);
            this.lblUNS.TabIndex = 22;
            this.lblUNS.Tag = "/T";
            this.lblUNS.Text = "UNS";
            this.lblUNS.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblANSI
            // 
            this.lblANSI.Location = new System.Drawing.Point(326, 200);
            this.lblANSI.Name = "lblANSI";
            this.lblANSI.Size = new System.Drawing.Size(75, 13);
            this.lblANSI.TabIndex = 24;
            this.lblANSI.Tag = "/T";
            this.lblANSI.Text = "ANSI";
            this.lblANSI.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(222, 219);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(179, 13);
            this.lblUser.TabIndex = 26;
            this.lblUser.Tag = "/T";
            this.lblUser.Text = "User";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txt_UNI
            // 
            this.txt_UNI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_UNI.Location = new System.Drawing.Point(405, 92);
            this.txt_UNI.Margin = new System.Windows.Forms.Padding(0);
            this.txt_UNI.Name = "txt_UNI";
            this.txt_UNI.Size = new System.Drawing.Size(150, 20);
            this.txt_UNI.TabIndex = 15;
            // 
            // lblUNI
            // 
            this.lblUNI.Location = new System.Drawing.Point(326, 95);
            this.lblUNI.Name = "lblUNI";
            this.lblUNI.Size = new System.Drawing.Size(75, 13);
            this.lblUNI.TabIndex = 14;
            this.lblUNI.Tag = "/T";
            this.lblUNI.Text = "UNI";
            this.lblUNI.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnl_Content
            // 
            this.pnl_Content.Controls.Add(this.txt_Nr);
            this.pnl_Content.Controls.Add(this.cboClassNr);
            this.pnl_Content.Controls.Add(this.txt_JIS);
            this.pnl_Content.Controls.Add(this.txt_Quality);
            this.pnl_Content.Controls.Add(this.lblUNI);
            this.pnl_Content.Controls.Add(this.lblMatClass);
            this.pnl_Content.Controls.Add(this.txt_User);
            this.pnl_Content.Controls.Add(this.lblQuality);
            this.pnl_Content.Controls.Add(this.txt_UNI);
            this.pnl_Content.Controls.Add(this.lblDescription);
            this.pnl_Content.Controls.Add(this.lblUser);
            this.pnl_Content.Controls.Add(this.txt_Description);
            this.pnl_Content.Controls.Add(this.lblANSI);
            this.pnl_Content.Controls.Add(this.txt_StNr);
            this.pnl_Content.Controls.Add(this.lblUNS);
            this.pnl_Content.Controls.Add(this.txt_DIN);
            this.pnl_Content.Controls.Add(this.lblGOST);
            this.pnl_Content.Controls.Add(this.txt_AFNOR);
            this.pnl_Content.Controls.Add(this.lblSS);
            this.pnl_Content.Controls.Add(this.txt_BS);
            this.pnl_Content.Controls.Add(this.lblJIS);
            this.pnl_Content.Controls.Add(this.txt_SS);
            this.pnl_Content.Controls.Add(this.lblBS);
            this.pnl_Content.Controls.Add(this.txt_GOST);
            this.pnl_Content.Controls.Add(this.lblAFNOR);
            this.pnl_Content.Controls.Add(this.txt_UNS);
            this.pnl_Content.Controls.Add(this.lblDIN);
            this.pnl_Content.Controls.Add(this.txt_USA);
            this.pnl_Content.Controls.Add(this.lblStNr);
            this.pnl_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Content.Location = new System.Drawing.Point(0, 0);
            this.pnl_Content.Name = "pnl_Content";
            this.pnl_Content.Size = new System.Drawing.Size(578, 351);
            this.pnl_Content.TabIndex = 0;
            // 
            // txt_Nr
            // 
            this.txt_Nr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txt_Nr.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txt_Nr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_Nr.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.txt_Nr.Location = new System.Drawing.Point(12, 324);
            this.txt_Nr.MaxLength = 5;
            this.txt_Nr.Name = "txt_Nr";
            this.txt_Nr.ReadOnly = true;
            this.txt_Nr.Size = new System.Drawing.Size(52, 13);
            this.txt_Nr.TabIndex = 28;
            // 
            // cboClassNr
            // 
            this.cboClassNr.FormattingEnabled = true;
            this.cboClassNr.Location = new System.Drawing.Point(115, 51);
            this.cboClassNr.Margin = new System.Windows.Forms.Padding(0);
            this.cboClassNr.Name = "cboClassNr";
            this.cboClassNr.Size = new System.Drawing.Size(200, 21);
            this.cboClassNr.TabIndex = 5;
            // 
            // txt_Quality
            // 
            this.txt_Quality.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Quality.Location = new System.Drawing.Point(115, 30);
            this.txt_Quality.Margin = new System.Windows.Forms.Padding(0);
            this.txt_Quality.Name = "txt_Quality";
            this.txt_Quality.Size = new System.Drawing.Size(150, 20);
            this.txt_Quality.TabIndex = 3;
            // 
            // lblMatClass
            // 
            this.lblMatClass.Location = new System.Drawing.Point(12, 54);
            this.lblMatClass.Name = "lblMatClass";
            this.lblMatClass.Size = new System.Drawing.Size(100, 13);
            this.lblMatClass.TabIndex = 4;
            this.lblMatClass.Tag = "/T";
            this.lblMatClass.Text = "Material class";
            this.lblMatClass.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblQuality
            // 
            this.lblQuality.Location = new System.Drawing.Point(12, 33);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new System.Drawing.Size(100, 13);
            this.lblQuality.TabIndex = 2;
            this.lblQuality.Tag = "/T";
            this.lblQuality.Text = "Quality";
            this.lblQuality.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 14);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(100, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Tag = "/T";
            this.lblDescription.Text = "Description";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txt_Description
            // 
            this.txt_Description.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Description.Location = new System.Drawing.Point(115, 11);
            this.txt_Description.Margin = new System.Windows.Forms.Padding(0);
            this.txt_Description.Name = "txt_Description";
            this.txt_Description.Size = new System.Drawing.Size(150, 20);
            this.txt_Description.TabIndex = 1;
            // 
            // rbpSearch
            // 
            this.rbpSearch.ControlsContainer.AutoSize = true;
            this.rbpSearch.ControlsContainer.Controls.Add(this.btnSearchMaterials);
            this.rbpSearch.ControlsContainer.Location = new System.Drawing.Point(10, 0);
            this.rbpSearch.ControlsContainer.Name = "ControlsContainer";
            this.rbpSearch.ControlsContainer.NumberOfAllowedRows = 1;
            this.rbpSearch.ControlsContainer.Size = new System.Drawing.Size(66, 68);
            this.rbpSearch.ControlsContainer.TabIndex = 0;
            this.rbpSearch.DisplayRightDivider = true;
            this.rbpSearch.Location = new System.Drawing.Point(86, 0);
            this.rbpSearch.Name = "rbpSearch";
            this.rbpSearch.PanelSpacing = 10;
            this.rbpSearch.Size = new System.Drawing.Size(86, 85);
            this.rbpSearch.TabIndex = 11;
            this.rbpSearch.Tag = "/T";
            this.rbpSearch.Text = "Suchen";
            // 
            // EditMaterialForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 465);
            this.MaximumSize = new System.Drawing.Size(580, 465);
            this.MinimumSize = new System.Drawing.Size(580, 465);
            this.Name = "EditMaterialForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Tag = "/T";
            this.Text = "EditMaterialForm";
            this.Load += new System.EventHandler(this.EditMaterialForm_Load);
            this.wtMasterDataHeader.ResumeLayout(false);
            this.WTViewContainer.ResumeLayout(false);
            this.pnl_Content.ResumeLayout(false);
            this.pnl_Content.PerformLayout();
            this.rbpSearch.ControlsContainer.ResumeLayout(false);
            this.rbpSearch.ResumeLayout(false);
            this.rbpSearch.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private GalviDex.Base.UI.Controls.IconButton btnSearchMaterials;
        private System.Windows.Forms.TextBox txt_StNr;
        private System.Windows.Forms.TextBox txt_DIN;
        private System.Windows.Forms.TextBox txt_AFNOR;
        private System.Windows.Forms.TextBox txt_BS;
        private System.Windows.Forms.TextBox txt_JIS;
        private System.Windows.Forms.TextBox txt_SS;
        private System.Windows.Forms.TextBox txt_GOST;
        private System.Windows.Forms.TextBox txt_UNS;
        private System.Windows.Forms.TextBox txt_USA;
        private System.Windows.Forms.TextBox txt_User;
        private System.Windows.Forms.Label lblStNr;
        private System.Windows.Forms.Label lblDIN;
        private System.Windows.Forms.Label lblAFNOR;
        private System.Windows.Forms.Label lblBS;
        private System.Windows.Forms.Label lblJIS;
        private System.Windows.Forms.Label lblSS;
        private System.Windows.Forms.Label lblGOST;
        private System.Windows.Forms.Label lblUNS;
        private System.Windows.Forms.Label lblANSI;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txt_UNI;
        private System.Windows.Forms.Label lblUNI;
        /// <summary>
        /// Holds every editable field; the CurrentEntity setter hides it when no material is
        /// loaded.
        /// </summary>
        private System.Windows.Forms.Panel pnl_Content;
        private Platform.Controls.MatClassesComboBox cboClassNr;
        private System.Windows.Forms.TextBox txt_Quality;
        private System.Windows.Forms.Label lblMatClass;
        private System.Windows.Forms.Label lblQuality;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txt_Description;
        private System.Windows.Forms.TextBox txt_Nr;
        private GalviDex.Base.UI.Controls.RibbonPanel rbpSearch;
    }
}
