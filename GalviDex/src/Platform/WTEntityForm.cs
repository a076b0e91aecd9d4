/*
 * Base form for editing one database entity at a time. It keeps a current entity, binds controls
 * to it on Refresh, and sends the header's save, new, copy, delete and navigation buttons to
 * overridable handlers. Search forms feed it record ids through DataApplied and DataChanged; the
 * current entity is saved before another one is loaded, and Prev/Next go through the current
 * search form. The current entity is also saved before the form hides, and a user close hides the
 * form instead of closing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Forms;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.WTEntities;
using GalviDex.Shared;
using GalviDex.Platform.Controls;

namespace GalviDex.Platform
{
    public class WTEntityForm : WTMasterDataForm
    {
        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

        private static AppUserRight TPCRight;

        /// <summary>
        /// Message numbers for the copy, create and delete prompts; 0 skips the prompt. Delete uses
        /// the "WTT" language for the default 7 and the form's WTLang for any other number.
        /// </summary>
        public int MsgCopy = 4, MsgCreate = 2, MsgDelete = 7;

        private WTDataBound _CurrentEntity;

        /// <summary>
        /// Looked up again on every access through WTLanguage.GetInstance("WTT", false).
        /// </summary>
        protected static WTLanguage WTTechLang { get { return WTLanguage.GetInstance("WTT", false); } }

        /// <summary>
        /// Search forms this form has subscribed to. CloseAllSearchForms closes them, and
        /// SearchForm_Hidden removes each one as it is hidden.
        /// </summary>
        protected List<WTSearchForm> searchForms = new List<WTSearchForm>();

        /// <summary>
        /// The search form that Prev, Next and the search-window button act on; only its setter
        /// should be used so the prev/next controls follow it.
        /// </summary>
        private WTSearchForm currentSearchForm;

        /// <summary>
        /// True while a search form has opened this form for preview; in that mode a user close
        /// does not close the search forms.
        /// </summary>
        protected bool InEntityPreviewMode = false;

        protected bool NoteReadOnly = false;

        protected static readonly AppUserSelections AppUserSel = AppUserSelections.GetInstance();

        /// <summary>
        /// The change event fires only when a different reference is assigned. Assigning the same
        /// instance again does not refresh the bound controls.
        /// </summary>
        public virtual WTDataBound CurrentEntity
        {
            get { return _CurrentEntity; }
            set
            {
                if (value != _CurrentEntity)
                {
                    _CurrentEntity = value;
                    OnCurrentEntityChanged(new WTDataBoundEventArgs(_CurrentEntity));
                }
            }
        }

        protected WTSearchForm CurrentSearchForm
        {
            get { return currentSearchForm; }
            set
            {
                currentSearchForm = value;
                ViewPrevNextControls(currentSearchForm != null);
            }
        }

        /// <summary>
        /// Read during construction to choose which license event to watch, so an override must not
        /// depend on state set in a derived constructor.
        /// </summary>
        protected virtual bool isNCForm { get { return false; } }

        protected WTEntityForm()
        {
            HideOnClose = true;
            InitializeInstance();
        }

        /// <summary>
        /// The entity is inserted into the database before it becomes current and the form
        /// refreshes. If the insert fails, the error is logged and shown, and the previous current
        /// entity stays.
        /// </summary>
        protected virtual void AddNewEntity(WTDataBound newEntity)
        {
            if (newEntity != null)
            {
                try
                {
                    newEntity.DBInsert();
                    CurrentEntity = newEntity;
                    Refresh();
                }
                catch (Exception e)
                {
                    log.Error("An error while adding a new record has occured", e);
                    ShowErrorMessageBox(WTTechLang.GetMsgSafe(3, "An error while adding a new record has occured"));
                }
            }
        }

        protected virtual void BindCombos()
        {
            
        }

        /// <summary>
        /// Combos are bound first, then the current entity's values are bound through
        /// BindingFormats; Refresh calls this only when there is a current entity.
        /// </summary>
        protected virtual void BindData()
        {
            log.Debug(">>>>>>>>>>>>> Binding data controls");
            
            BindCombos();

            WTForms.BindControls(CurrentEntity, BindingFormats);
        }

        /// <summary>
        /// Registers the form and attaches the applied, changed and hidden handlers after
        /// RemoveSubscribers, then shows and activates it. It becomes CurrentSearchForm only when
        /// the user applies a value.
        /// </summary>
        protected WTSearchForm CallSearchForm(WTSearchForm f)
        {
            if (!searchForms.Contains(f))
            {
                searchForms.Add(f);
            }
            f.RemoveSubscribers();
            f.DataApplied += new EventHandler<SearchValueEventArgs<object>>(SearchDataApplied);
            f.DataChanged += new EventHandler<SearchValueEventArgs<object>>(SearchDataChanged);
            f.Hidden += new EventHandler(SearchForm_Hidden);

            f.Show();
            f.BringToFront();
            f.Activate();

            return f;
        }

        protected virtual bool CheckBeforeDelete(string tableName, string lookupValueFieldName, long lookupValue, string displayedValueFieldName, int WTLangNonDeleteRefMsgNr, int WTLangFieldMsgNr)
        {
            return CheckBeforeDelete(tableName, lookupValueFieldName, lookupValue, displayedValueFieldName, WTLang, WTLangNonDeleteRefMsgNr, WTLangFieldMsgNr);
        }

        /// <summary>
        /// Returns true only when the record has no references. Otherwise it always returns false,
        /// and if the user confirms it lists the referencing values. The "$" in the message is
        /// replaced by the field text for the table. With 25 references the list keeps entries 0 to
        /// 19, then "...", then "Total:" followed by 25.
        /// </summary>
        public static bool CheckBeforeDelete(string tableName, string lookupValueFieldName, long lookupValue, string displayedValueFieldName, WTLanguage WTL, int WTLangNonDeleteRefMsgNr, int WTLangFieldMsgNr)
        {
            List<string> references = WTDataProvider.GetDefaultInstance().ListOfReferences(tableName, lookupValueFieldName, lookupValue, displayedValueFieldName);
            if (references.Count == 0)
            {
                return true;
            }

            if (WTForms.ShowInfoOKCancelMessageBox(WTL.GetMsgSafe(WTLangNonDeleteRefMsgNr, "Current entity refers to some related data records ($),\nso the operation is being cancelled.\nContinue with displaying these records info?").Replace("$", WTL.GetMsgSafe(WTLangFieldMsgNr, tableName)), null) == DialogResult.OK)
            {
                if (references.Count > 20)
                {
                    int total = references.Count;
                    references.Insert(20, "...");
                    references.Insert(21, WTTechLang.GetMsgSafe(33, "Total:") + total);
                    references = references.GetRange(0, 22);
                }
                WTForms.ShowInfoMessageBox(displayedValueFieldName + ":\n" + string.Join("\n", references.ToArray()), null);
            }
            return false;
        }

        /// <summary>
        /// Skips forms that are disposing or already disposed. The list is cleared only when
        /// clearList is true.
        /// </summary>
        protected void CloseAllSearchForms(bool clearList = true)
        {
            for (int i = 0; i < searchForms.Count; i++)
            {
                Form f = searchForms[i];
                if (f != null && !f.Disposing && !f.IsDisposed)
                {
                    f.Close();
                }
            }
            if (clearList)
            {
                searchForms.Clear();
            }
        }

        protected virtual bool CloseCanExecute()
        {
            return true;
        }

        protected virtual void CloseExecuted()
        {
            wtMasterDataHeader_CloseButtonClick(null, null);
        }

        protected virtual bool CopyCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Builds a fresh instance through GetEntityInstance(), copies the current entity's values
        /// into it, and hands it to AddNewEntity to insert it and make it current.
        /// </summary>
        protected virtual void CopyData()
        {
            WTDataBound newEntity = GetEntityInstance();
            newEntity.CopyFrom(CurrentEntity, false, false, false);
            AddNewEntity(newEntity);
        }

        protected virtual void CopyExecuted()
        {
            wtMasterDataHeader_CopyButtonClick(null, null);
        }

        private void InitializeComponent()
        {
            this.wtMasterDataHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbpDataset
            // 
            this.rbpDataset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbpDataset.Size = new System.Drawing.Size(127, 85);
            // 
            // rbpNavigation
            // 
            this.rbpNavigation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbpNavigation.Size = new System.Drawing.Size(75, 85);
            // 
            // Titlebar
            // 
            this.Titlebar.Help = true;
            // 
            // WTEntityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(647, 465);
            this.Name = "WTEntityForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new FormClosingEventHandler(this.WTEntityForm_FormClosing);
            this.wtMasterDataHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Button handlers are wired as lambdas that call the virtual Handle methods, so derived
        /// forms change behaviour by overriding those methods.
        /// </summary>
        private void InitializeInstance()
        {
            InitializeComponent();
            
            Titlebar.Print = true;

            // The backing field is already null here, so this assignment raises no change event.
            CurrentEntity = null;

            this.wtMasterDataHeader.SaveButtonClick += (_, __) => { HandleSaveButtonClick(); };
            this.wtMasterDataHeader.NewButtonClick += (_, __) => { HandleNewButtonClick(); };
            this.wtMasterDataHeader.CopyButtonClick += new EventHandler(this.wtMasterDataHeader_CopyButtonClick);
            this.wtMasterDataHeader.DeleteButtonClick += (_, __) => { HandleDeleteButtonClick(); };
            this.wtMasterDataHeader.RCStatusButtonClick += new System.EventHandler(this.wtMasterDataHeader_RCStatusButtonClick);

            this.CurrentEntityChanged += new EventHandler<WTDataBoundEventArgs>(this.WTEntityForm_CurrentEntityChanged);

            // The license event is chosen by isNCForm; either one re-enables controls through
            // LicenseChanged.
            if (!isNCForm)
                WTLicense.WTLicenseChanged += (WTKeyLicense Lic) => this.SafeInvoke(d => d.LicenseChanged(Lic));
            else
                WTLicense.NCLicenseChanged += (WTKeyLicense Lic) => this.SafeInvoke(d => d.LicenseChanged(Lic));

            this.wtMasterDataHeader.PrevButtonClick += new EventHandler(wtMasterDataFooter_PrevButtonClick);
            this.wtMasterDataHeader.NextButtonClick += new EventHandler(wtMasterDataFooter_NextButtonClick);
            this.wtMasterDataHeader.SWinButtonClick += new EventHandler(wtMasterDataFooter_SWinButtonClick);

            Text = "WTEntityForm";

            InEntityPreviewMode = false;
        }

        /// <summary>
        /// Refreshes only when the entity becomes null. Paths that set a non-null entity, such as
        /// LoadData and AddNewEntity, call Refresh themselves.
        /// </summary>
        protected virtual void CurrentEntityChangedProc(WTDataBound currentEntity)
        {
            if (currentEntity == null) Refresh();
        }

        public event EventHandler<WTDataBoundEventArgs> CurrentEntityChanged;

        protected override void DebugProc()
        {
        }

        /// <summary>
        /// Clearing CurrentEntity raises the change event, which refreshes the form through
        /// CurrentEntityChangedProc.
        /// </summary>
        protected virtual void DeleteData()
        {
            CurrentEntity.DBDelete();
            CurrentEntity = null;
        }

        protected virtual void DeleteExecuted()
        {
            HandleDeleteButtonClick();
        }

        protected virtual bool DeletetCanExecute()
        {
            return true;
        }

        protected virtual void DisplayNotePresence(bool presented, Control noteControl)
        {
            noteControl.BackColor = presented ? UIConstants.Colors.Forms.NotEmptyContentColor : Color.Transparent;
        }

        /// <summary>
        /// Nr is kept across FillData(true) and restored after it. When the popup closes and the
        /// text has changed, an emptied note that exists in the database is deleted; any other text
        /// is updated or inserted. A CheckBox parent is unchecked, and its colour shows whether the
        /// note now has text.
        /// </summary>
        protected void EditNote(NoteBase NoteEntity, Control Parent)
        {
            long CurrentNr = NoteEntity.Nr;
            NoteEntity.FillData(true);
            NoteEntity.Nr = CurrentNr;

            NoteEditorPopup NoteEditor = new NoteEditorPopup(NoteEntity.NoteText, Parent);
            NoteEditor.ReadOnly = NoteReadOnly;
            NoteEditor.Popup.DropDownClosed += (_, __) =>
            {
                if (Parent is CheckBox) (Parent as CheckBox).Checked = false;

                if (NoteEditor.NoteTextChanged)
                {
                    NoteEntity.NoteText = NoteEditor.NoteText;

                    if (string.IsNullOrEmpty(NoteEntity.NoteText) && NoteEntity.Exists(false))
                        NoteEntity.DBDelete();
                    else
                        NoteEntity.DBUpdateOrInsert();
                }

                DisplayNotePresence(!string.IsNullOrEmpty(NoteEntity.NoteText), Parent);
            };

            NoteEditor.Popup.Show();
        }

        /// <summary>
        /// Like CallSearchForm but without DataApplied: the form becomes CurrentSearchForm at once,
        /// and its DataChanged loads records here.
        /// </summary>
        public void EnterEntityPreviewMode(WTSearchForm f)
        {
            if (!searchForms.Contains(f))
            {
                searchForms.Add(f);
            }
            f.RemoveSubscribers();
            f.DataChanged += new EventHandler<SearchValueEventArgs<object>>(SearchDataChanged);
            f.Hidden += new EventHandler(SearchForm_Hidden);

            InEntityPreviewMode = true;
            CurrentSearchForm = f;

            BringToFront();
        }

        public void EnterEntityPreviewModeDetached()
        {
            InEntityPreviewMode = true;
            BringToFront();
        }

        protected virtual WTDataBound GetEntityInstance()
        {
            return GetEntityInstance(0);
        }

        /// <summary>
        /// Derived forms must override this; the parameterless overload asks it for id 0 when
        /// creating new or copied entities.
        /// </summary>
        protected virtual WTDataBound GetEntityInstance(int id)
        {
            throw new WTEntityException("Method is not implemented yet");
        }

        protected void GoNext()
        {
            if (CurrentSearchForm != null)
            {
                CurrentSearchForm.goNext();
            }
        }

        protected void GoPrev()
        {
            if (CurrentSearchForm != null)
            {
                CurrentSearchForm.goPrev();
            }
        }

        private void LicenseChanged(WTKeyLicense newLicenseStatus)
        {
            if (!IsDisposed)
            {
                EnableControls(CurrentEntity != null);
            }
        }

        public virtual void LoadData(int id)
        {
            LoadData(id, true);
        }

        /// <summary>
        /// When the record is missing, the current entity is cleared only if unloadEntityIfNotFound
        /// is true; otherwise the old entity stays. Any other failure propagates without a Refresh.
        /// </summary>
        protected virtual void LoadData(int id, bool unloadEntityIfNotFound)
        {
            WTDataBound entity = GetEntityInstance(id);
            try
            {
                entity.FillData(false);
                CurrentEntity = entity;
            }
            catch (WTDataBoundException e)
            {
                if (e.InnerException is WTRecordNotFoundException)
                {
                    if (unloadEntityIfNotFound)
                    {
                        CurrentEntity = null;
                    }
                }
                else
                {
                    throw;
                }
            }
            Refresh();
        }

        protected virtual bool NewCanExecute()
        {
            return true;
        }

        protected virtual void NewExecuted()
        {
            HandleNewButtonClick();
        }

        protected void OnCurrentEntityChanged(WTDataBoundEventArgs e)
        {
            CurrentEntityChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Reacts only when Control is the sole modifier. Ctrl+Left and Ctrl+Right step through the
        /// current search form, and Ctrl+S forces a save even when the entity is unchanged.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                if (e.KeyCode == Keys.Left)
                {
                    e.SuppressKeyPress = true;
                    GoPrev();
                    return;
                }
                if (e.KeyCode == Keys.Right)
                {
                    e.SuppressKeyPress = true;
                    GoNext();
                    return;
                }
                if (e.KeyCode == Keys.S)
                {
                    e.SuppressKeyPress = true;
                    SaveDataBySaveButton();
                }
            }
        }

        protected virtual bool RcStatusCanExecute()
        {
            return true;
        }

        protected virtual void RcStatusExecuted()
        {
            wtMasterDataHeader_RCStatusButtonClick(null, null);
        }

        /// <summary>
        /// Does nothing in design mode. Controls are always unbound first, bound again only when an
        /// entity exists, and enabled only when it does.
        /// </summary>
        public override void Refresh()
        {
            if (WTForm.IsDesignMode)
            {
                return;
            }
            
            UnBindData();
            
            if (CurrentEntity != null)
                BindData();

            EnableControls(CurrentEntity != null);

            base.Refresh();
        }

        protected virtual bool SaveCanExecute()
        {
            return true;
        }

        protected virtual void SaveCurrentEntity()
        {
            if (CurrentEntity != null)
            {
                SaveData();
            }
        }

        /// <summary>
        /// Returns false when there is no entity, when it is unchanged and not forced, or when a
        /// non-missing-record error was shown to the user. An update that touches zero rows throws
        /// WTRecordNotFoundException, which is logged and rethrown to the caller.
        /// </summary>
        protected virtual bool SaveData(bool ignoreEntityChanged)
        {
            if (CurrentEntity == null) { return false;}

            bool result = false;
            try
            {
                if (ignoreEntityChanged || CurrentEntity.Changed)
                {
                    log.Info("Saving current entity {0}", CurrentEntity);
                    int records = CurrentEntity.DBUpdate();
                    if (records == 0)
                    {
                        throw new WTRecordNotFoundException("DBUpdate didn't affect any records, looks like the entity has not been found: " + ToString());
                    }
                    else
                    {
                        result = records > 0;
                    }
                    log.Info("                  ... {0} records updated", records);
                }
                else
                {
                    log.Info("Skipping saving of the UNCHANGED current entity");
                }
            }
            catch (WTRecordNotFoundException)
            {
                log.Warn("DBUpdate didn't affect any records, looks like the entity has not been found: " + ToString());
                throw;
            }
            catch (Exception e)
            {
                log.Warn("An error has occured while saving the entity", e);
                ShowErrorMessageBox(WTTechLang.GetMsgSafe(314, "An error while saveing a record has occured"));
            }
            return result;
        }

        protected virtual bool SaveData() 
        {
            return SaveData(false);
        }

        /// <summary>
        /// Passes true so the entity is written even when its Changed flag is false.
        /// </summary>
        protected virtual void SaveDataBySaveButton()
        {
            SaveData(true);
        }

        protected virtual void SaveExecuted()
        {
            HandleSaveButtonClick();
        }

        /// <summary>
        /// Moves the Hidden subscription from the previous search form to the sender, makes the
        /// sender current, and then loads the chosen record.
        /// </summary>
        protected virtual void SearchDataApplied(object sender, SearchValueEventArgs<object> e)
        {
            WTSearchForm f = sender as WTSearchForm;
            if (CurrentSearchForm != null)
            {
                CurrentSearchForm.Hidden -= new EventHandler(SearchForm_Hidden);
            }
            CurrentSearchForm = f;
            CurrentSearchForm.Hidden += new EventHandler(SearchForm_Hidden);
            SearchDataChanged(sender, e);
        }

        /// <summary>
        /// Saves the current entity (only if changed) before loading the record whose id the search
        /// form sent, then brings this form forward.
        /// </summary>
        public virtual void SearchDataChanged(object sender, SearchValueEventArgs<object> e)
        {
            SaveCurrentEntity();
            LoadData(e.ValueAsInt);
            BringToFront();
        }

        /// <summary>
        /// Detaches all three handlers, drops the form from the list and as current search form,
        /// and leaves preview mode.
        /// </summary>
        private void SearchForm_Hidden(object sender, EventArgs e)
        {
            WTSearchForm f = sender as WTSearchForm;

            f.DataApplied -= new EventHandler<SearchValueEventArgs<object>>(SearchDataApplied);
            f.DataChanged -= new EventHandler<SearchValueEventArgs<object>>(SearchDataChanged);
            f.Hidden -= new EventHandler(SearchForm_Hidden);

            if (CurrentSearchForm == f)
            {
                CurrentSearchForm = null;
            }
            if (searchForms.Contains(f))
            {
                searchForms.Remove(f);
            }

            InEntityPreviewMode = false;
        }

        /// <summary>
        /// Forces a save of the current entity and closes every registered search form.
        /// </summary>
        protected void SimpleClosingProc()
        {
            SaveDataBySaveButton();
            CloseAllSearchForms(true);
        }

        protected virtual bool TrackSettings()
        {
            return true;
        }

        /// <summary>
        /// Sets the status border from the entity's last revision state: Release green, Lock red,
        /// Archive black. Other states are yellow when the flag is set, the menu background colour
        /// when revision control is not visible, and dark blue otherwise. Errors reading the state
        /// give the background colour. A current entity that is not revisioned leaves the border as
        /// it is.
        /// </summary>
        protected void TDRCColorizeBorder(bool yellowByLicenseOrRight)
        {
            RevisionedEntity currentRevisionedEntity = CurrentEntity as RevisionedEntity;
            if (currentRevisionedEntity != null)
            {
                RevisionStates rcState = RevisionStates.Edit;
                try
                {
                    rcState = currentRevisionedEntity.GetLastRevisionState();
                    switch (rcState)
                    {
                        case RevisionStates.Release:
                            SetStatusColor(Color.Green);
                            break;
                        case RevisionStates.Lock:
                            SetStatusColor(Color.Red);
                            break;
                        case RevisionStates.Archive:
                            SetStatusColor(Color.Black);
                            break;
                        default:
                            if (yellowByLicenseOrRight)
                            {
                                SetStatusColor(Color.Yellow);
                            }
                            else if (!this.GetRCVisible())
                            {
                                SetStatusColor(UIConstants.Colors.Forms.MainMenuBackgroundColor);
                            }
                            else
                            {
                                SetStatusColor(Color.DarkBlue);
                            }
                            break;
                    }
                }
                catch (Exception)
                {
                    SetStatusColor(UIConstants.Colors.Forms.MainMenuBackgroundColor);
                }
            }
            else if (CurrentEntity == null)
            {
                SetStatusVisibility(false);
            }
        }
        
        /// <summary>
        /// True only when the entity's state is Edit or lower (a null or non-revisioned entity
        /// counts as Edit), the RCTool module is registered, and TrackSettings is true.
        /// </summary>
        private bool GetRCVisible()
        {
            return ((CurrentEntity as RevisionedEntity)?.RCState ?? RevisionStates.Edit) <= RevisionStates.Edit && ModuleLicense.IsRegistered(ModuleLicense.licType.RCTool) && this.TrackSettings();
        }

        protected virtual void UnBindCombos()
        {
            
        }

        protected virtual void UnBindData()
        {
            log.Debug(">>>>>>>>>>>>> Unbinding data controls");

            WTForms.UnBindControls(BindingFormats);

            UnBindCombos();
        }

        /// <summary>
        /// A revisioned entity whose state is past Edit, or for which revision control is visible,
        /// gets its state abbreviation on the button's second line and the state name as tooltip.
        /// In every other case both are cleared.
        /// </summary>
        protected void UpdateLastRevisionOnButton()
        {
            if (CurrentEntity is RevisionedEntity)
            {
                if ((((RevisionedEntity)CurrentEntity).RCState > RevisionStates.Edit) || this.GetRCVisible())
                {
                    RevisionedEntity currentRevisionedEntity = CurrentEntity as RevisionedEntity;

                    btnRCStatus.Text = Environment.NewLine + " " + currentRevisionedEntity.GetLastRevisionStateAbbreviation();

                    toolTipWT.SetToolTip(btnRCStatus, currentRevisionedEntity.GetLastRevisionStateName());
                    return;
                }
            }

            btnRCStatus.Text = string.Empty;
            toolTipWT.SetToolTip(btnRCStatus, string.Empty);
        }

        private void WTEntityForm_CurrentEntityChanged(object sender, WTDataBoundEventArgs e)
        {
            CurrentEntityChangedProc(e.WTDB);
            UpdateLastRevisionOnButton();
        }

        /// <summary>
        /// Saves first for every close reason. Only a user close is cancelled and turned into Hide;
        /// other reasons let the form close. The search-form list is cleared even in preview mode,
        /// where the forms themselves stay open.
        /// </summary>
        protected virtual void WTEntityForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveCurrentEntity();

            if (CloseReason.UserClosing == e.CloseReason)
            {
                e.Cancel = true;
                if (!this.InEntityPreviewMode) CloseAllSearchForms(true);
                searchForms.Clear();
                Hide();
            }
        }

        private void wtMasterDataFooter_NextButtonClick(object sender, EventArgs e)
        {
            GoNext();
        }

        private void wtMasterDataFooter_PrevButtonClick(object sender, EventArgs e)
        {
            GoPrev();
        }

        private void wtMasterDataFooter_SWinButtonClick(object sender, EventArgs e)
        {
            if (CurrentSearchForm != null)
            {
                CurrentSearchForm.Focus();
                CurrentSearchForm.BringToFront();
            }
        }

        protected void wtMasterDataHeader_CloseButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Does nothing without a current entity. After confirmation it saves the current entity,
        /// then inserts the copy, which becomes current.
        /// </summary>
        protected void wtMasterDataHeader_CopyButtonClick(object sender, EventArgs e)
        {
            if (CurrentEntity != null)
            {
                if ((MsgCopy == 0) || (ShowResultMessageBox(WTLang.GetMsgSafe(MsgCopy != 4 ? MsgCopy : 4, "Copy record?")) == DialogResult.OK))
                {
                    SaveCurrentEntity();
                    CopyData();
                    UpdateLastRevisionOnButton();
                }
            }
        }

        protected virtual void HandleDeleteButtonClick()
        {
            if (CurrentEntity != null)
            {
                if ((MsgDelete == 0) || (ShowResultMessageBox(MsgDelete != 7 ? WTLang.GetMsgSafe(MsgDelete, "Delete this record?") : WTTechLang.GetMsgSafe(7, "Delete this record?")) == DialogResult.OK))
                {
                    DeleteData();
                    UpdateLastRevisionOnButton();
                }
            }
        }

        /// <summary>
        /// Not guarded by a current entity, because SaveCurrentEntity already skips a null one.
        /// </summary>
        protected virtual void HandleNewButtonClick()
        {
            if ((MsgCreate == 0) || (ShowResultMessageBox(MsgCreate, "Create new record?") == DialogResult.OK))
            {
                SaveCurrentEntity();
                AddNewEntity(GetEntityInstance());
                UpdateLastRevisionOnButton();
            }
        }

        private void HandlePrintButtonClick(object sender, EventArgs e)
        {
            Print();
        }

        /// <summary>
        /// Saves first, then prints by the value of the entity's key field.
        /// </summary>
        protected override void Print()
        {
            if (CurrentEntity != null)
            {
                SaveCurrentEntity();
                WTPrint.Print(WTDP, CurrentEntity.GetFieldOrPropertyValueByName(CurrentEntity.KeyName), ReportTreeLocation);
            }
        }

        protected virtual void wtMasterDataHeader_RCStatusButtonClick(object sender, EventArgs e)
        {
            
        }

        protected virtual void HandleSaveButtonClick()
        {
            if (CurrentEntity != null)
                SaveDataBySaveButton();
        }
    }
}
