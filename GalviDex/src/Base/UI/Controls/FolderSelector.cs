/*
 * A text box plus button for picking a folder, usable on its own or as the editing control that
 * FolderCell asks the grid to create. Value is simply the text box text. Any change to that text,
 * whether typed, set by the grid or chosen in the dialog, flags the control as changed and marks
 * the grid's current cell dirty so the grid picks up the new value. The button opens a folder
 * dialog and writes the chosen path with a trailing backslash. Ctrl+C is handled here and copies
 * only the selected text.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using static System.Environment;
using System.ComponentModel;

namespace GalviDex.Base.UI.Controls
{
    public class FolderSelector : UserControl, IDataGridViewEditingControl
    {
        //Interface IDataGridViewEditingControl-Implementation
        private DataGridView dataGridView;
        /// <summary>
        /// Set by OnValueChange and read or reset by the grid through EditingControlValueChanged.
        /// </summary>
        private bool valueChanged = false;
        private int rowIndex;

        [SuppressMessage("ReSharper", "RedundantDefaultMemberInitializer")]
        private IContainer components = null;
        protected TextBox txtCurrentFolder;
        protected WTButton btnShowFolderSelectDialog;
        protected ToolTip toolTip;

        public FolderSelector()
        {
            InitializeComponent();

            txtCurrentFolder.TextChanged += OnValueChange;
        }

        public string Value
        {
            get
            {
                return txtCurrentFolder.Text;
            }
            set
            {
                txtCurrentFolder.Text = value;
                // Refresh repaints the text box at once instead of waiting for the next paint
                // cycle.
                txtCurrentFolder.Refresh();
            }
        }

        private void btnShowFolderSelectDialog_Click(object sender, EventArgs e)
        {
            try
            {
                //Default Path is only set if there is actually a value in txtCurrentFolder and if it exists.
                string defaultPath;
                // The dialog starts at the current folder when it exists, otherwise at the
                // executable's directory.
                if (!string.IsNullOrEmpty(txtCurrentFolder.Text) && Directory.Exists(txtCurrentFolder.Text))
                {
                    defaultPath = txtCurrentFolder.Text;
                }
                else
                {
                    var executablePath = Application.ExecutablePath;
                    defaultPath = Path.GetDirectoryName(executablePath);
                }

                // A cancelled dialog surfaces as WTUserAbortException, caught below, which leaves
                // the text unchanged.
                string folderPath = WTForms.AskUserForFolderPath(SpecialFolder.MyComputer, "", defaultPath);
                // Ensures a trailing separator; for example, C:\Data becomes C:\Data\.
                if (!folderPath.EndsWith("\\"))
                    folderPath += "\\";
                txtCurrentFolder.Text = folderPath;

            }
            catch (WTUserAbortException)
            {
                // User has clicked cancel button or pressed [Alt]-[F4], [Esc] -> dropout
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+C returns true even with nothing selected, so the key is consumed and never
            // reaches base processing.
            if (keyData == (Keys.Control | Keys.C))
            {
                if (!string.IsNullOrEmpty(txtCurrentFolder.SelectedText))
                    Clipboard.SetText(txtCurrentFolder.SelectedText);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Implementation of IDataGridViewEditingControl

        public object EditingControlFormattedValue
        {
            get
            {
                return Value;
            }
            set
            {
                // Values that are not strings are ignored and leave Value unchanged.
                if (value is string)
                {
                    Value = (string)value;
                }
            }
        }

        /// <summary>
        /// The context is ignored; the formatted value is always the raw text.
        /// </summary>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// The cell style is not applied, so the control keeps its own font and colours.
        /// </summary>
        public void ApplyCellStyleToEditingControl
            (DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData,
            bool dataGridViewWantsInputKey)
        {
            // The editing control handles the keys listed.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.MButton:
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Nothing is prepared, and selectAll is ignored.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // The grid does not reposition the control when the value changes.
                return false;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        #endregion

        protected void OnValueChange(object sender, EventArgs e)
        {
            valueChanged = true;
            // Without a hosting grid, only the flag is set.
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is called by the constructor to initialize the component's components...
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtCurrentFolder = new System.Windows.Forms.TextBox();
            this.btnShowFolderSelectDialog = new WTButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // txtCurrentFolder
            // 
            this.txtCurrentFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtCurrentFolder.Location = new System.Drawing.Point(0, 0);
            this.txtCurrentFolder.Name = "txtCurrentFolder";
            this.txtCurrentFolder.Size = new System.Drawing.Size(305, 20);
            this.txtCurrentFolder.TabIndex = 0;
            // 
            // btnShowFolderSelectDialog
            // 
            this.btnShowFolderSelectDialog.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnShowFolderSelectDialog.Font = null;
            this.btnShowFolderSelectDialog.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnShowFolderSelectDialog.Image = global::cmono.FolderAOpen_16x16;
            this.btnShowFolderSelectDialog.Location = new System.Drawing.Point(311, 0);
            this.btnShowFolderSelectDialog.Name = "btnShowFolderSelectDialog";
            this.btnShowFolderSelectDialog.Size = new System.Drawing.Size(46, 20);
            this.btnShowFolderSelectDialog.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnShowFolderSelectDialog, "Click to select folder");
            this.btnShowFolderSelectDialog.UseVisualStyleBackColor = true;
            this.btnShowFolderSelectDialog.Click += new System.EventHandler(this.btnShowFolderSelectDialog_Click);
            // 
            // FolderSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.btnShowFolderSelectDialog);
            this.Controls.Add(this.txtCurrentFolder);
            this.Name = "FolderSelector";
            this.Size = new System.Drawing.Size(357, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
