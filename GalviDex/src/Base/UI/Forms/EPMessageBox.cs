/*
 * Asks the user what to do with a file that lies outside a given directory, and carries out the
 * answer. ExternalFileHandler checks the path and opens an EPMessageBox when needed. It maps the
 * dialog's Yes and No to Copy and Move, and any other result to the Ignore or Cancel value the
 * caller chose. If the do-for-all box is ticked, that answer is stored and returned for later
 * files without another dialog. CheckCopyMoveWithDialog then copies or moves the file into the
 * directory and returns its path, made relative when it lies under the file server path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Controls.Messages;
using GalviDex.Base.UI.UIHelper;
using GalviDex.Shared.AGMKernel;
using GalviDex.Shared.Logging;
using GalviDex.Shared.UIConstants;

namespace GalviDex.Base.UI.Forms
{
    public class EPMessageBox : WTForm
    {
        /// <summary>
        /// Kept in step with the check box by its CheckedChanged handler; ExternalFileHandler reads
        /// it after the modal dialog returns to decide whether to store the answer.
        /// </summary>
        public bool DoForAllItems;
        private int numberOfItems;
        private string filename;

        private System.ComponentModel.IContainer components;
        protected Label lblMsg;
        protected CheckBox lblDoForAll;
        protected WTButton btnMove;
        protected WTButton btnCopy;
        protected WTButton btnIgnoreCancel;

        /// <summary>
        /// The fields are set after InitializeComponent and before Initialize, because Initialize
        /// formats the file name and the item count into the label texts.
        /// </summary>
        public EPMessageBox(string Filename, int NumberOfItems)
        {
            InitializeComponent();
            filename = Filename;
            numberOfItems = NumberOfItems;
            Initialize();
        }

        protected void Initialize()
        {
            Initialize(null, null);
            lblMsg.Text = string.Format(WTLang.GetMsgSafe(342, "The file you are trying to link is not located within the configured path.\nWhat do you want to do with the file {0}?"), Path.GetFileName(filename));
            lblDoForAll.Text = string.Format(WTLang.GetMsgSafe(343, "Do this for all {0} remaining items"), numberOfItems);
            // The do-for-all box shows only when more than one item is counted; 3 gives "Do this
            // for all 3 remaining items".
            lblDoForAll.Visible = numberOfItems > 1;
            this.Text = WTForms.DefaultMessageHeader;
        }


        private EPDialogResult ShowDialog(EPDialogResult IgnoreOrCancel)
        {
            if (EPDialogResult.Ignore == IgnoreOrCancel)
            {
                btnIgnoreCancel.Text = WTLang.GetMsgSafe(340, "Ignore");
            }
            else
            {
                btnIgnoreCancel.Text = WTLang.GetMsgSafe(341, "Cancel");
            }

            // Yes and No come from the copy and move buttons. Every other result, including Ignore
            // from the third button and Cancel from Escape or from closing the window, returns the
            // caller's IgnoreOrCancel value.
            DialogResult dr = ShowDialog();
            switch (dr)
            {
                case DialogResult.Yes:
                    return EPDialogResult.Copy;
                case DialogResult.No:
                    return EPDialogResult.Move;
                case DialogResult.Ignore:
                    return IgnoreOrCancel;
                default:
                    return IgnoreOrCancel;
            }
        }

        public EPDialogResult ShowWithIgnore()
        {
            return ShowDialog(EPDialogResult.Ignore);
        }

        public EPDialogResult ShowWithCancel()
        {
            return ShowDialog(EPDialogResult.Cancel);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void btnIgnoreCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
        }

        private void lblDoForAll_CheckedChanged(object sender, EventArgs e)
        {
            DoForAllItems = lblDoForAll.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Enter triggers Copy through AcceptButton, and Escape triggers the ignore/cancel button
        /// through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMsg = new Label();
            this.lblDoForAll = new CheckBox();
            this.btnMove = new WTButton();
            this.btnCopy = new WTButton();
            this.btnIgnoreCancel = new WTButton();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblMsg.Location = new Point(13, 10);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(403, 67);
            this.lblMsg.TabIndex = 4;
            this.lblMsg.Tag = "";
            this.lblMsg.Text = "lblMsg";
            // 
            // lblDoForAll
            // 
            this.lblDoForAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDoForAll.Location = new Point(16, 90);
            this.lblDoForAll.Name = "lblDoForAll";
            this.lblDoForAll.Size = new Size(400, 19);
            this.lblDoForAll.TabIndex = 3;
            this.lblDoForAll.Tag = "/T";
            this.lblDoForAll.Text = "lblDoForAll";
            this.lblDoForAll.UseVisualStyleBackColor = true;
            this.lblDoForAll.CheckedChanged += new EventHandler(this.lblDoForAll_CheckedChanged);
            // 
            // btnMove
            // 
            this.btnMove.Anchor = AnchorStyles.Bottom;
            this.btnMove.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnMove.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnMove.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnMove.Location = new Point(177, 117);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new Size(75, 23);
            this.btnMove.TabIndex = 1;
            this.btnMove.Tag = "/T";
            this.btnMove.Text = "btnMove";
            this.btnMove.UseVisualStyleBackColor = true;
            this.btnMove.Click += new EventHandler(this.btnMove_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = AnchorStyles.Bottom;
            this.btnCopy.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnCopy.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCopy.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnCopy.Location = new Point(96, 117);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(75, 23);
            this.btnCopy.TabIndex = 0;
            this.btnCopy.Tag = "/T";
            this.btnCopy.Text = "btnCopy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            // 
            // btnIgnoreCancel
            // 
            this.btnIgnoreCancel.Anchor = AnchorStyles.Bottom;
            this.btnIgnoreCancel.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btnIgnoreCancel.DialogResult = DialogResult.Cancel;
            this.btnIgnoreCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnIgnoreCancel.ForeColor = Color.FromArgb(66, 66, 66);
            this.btnIgnoreCancel.Location = new Point(258, 117);
            this.btnIgnoreCancel.Name = "btnIgnoreCancel";
            this.btnIgnoreCancel.Size = new Size(75, 23);
            this.btnIgnoreCancel.TabIndex = 2;
            this.btnIgnoreCancel.Text = "btnIgnoreCancel";
            this.btnIgnoreCancel.UseVisualStyleBackColor = true;
            this.btnIgnoreCancel.Click += new EventHandler(this.btnIgnoreCancel_Click);
            // 
            // EPMessageBox
            // 
            this.AcceptButton = this.btnCopy;
            this.CancelButton = this.btnIgnoreCancel;
            this.ClientSize = new Size(427, 152);
            this.Controls.Add(this.btnIgnoreCancel);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblDoForAll);
            this.Controls.Add(this.btnMove);
            this.MinimumSize = new Size(427, 152);
            this.Name = "EPMessageBox";
            this.Padding = new Padding(1);
            this.Tag = "/T";
            this.ResumeLayout(false);
        }

        #endregion
    }


    // Helper class for LanriNor Copy/Move dialog.
    public class ExternalFileHandler
    {
        private int numberOfItems;
        /// <summary>
        /// Holds the answer stored after a do-for-all choice; NONE means ask again. Nothing resets
        /// it, so once it is set every later outside file gets the same answer, Cancel included.
        /// </summary>
        private EPDialogResult nextFileOperation = EPDialogResult.NONE;

        public ExternalFileHandler(int NumberOfItems = 0)
        {
            numberOfItems = NumberOfItems;
        }

        public EPDialogResult ShowCopyMoveDialog(string filename, string internalDirectory, EPDialogResult IgnoreOrCancel)
        {
            // A file already inside internalDirectory yields NONE. Otherwise the stored answer is
            // the starting value and is returned as is when one is set.
            EPDialogResult selection = WTIO.IsWithinDirectory(filename, internalDirectory) ? EPDialogResult.NONE : nextFileOperation;
            if (!WTIO.IsWithinDirectory(filename, internalDirectory) && (nextFileOperation == EPDialogResult.NONE))
            {
                var dialog = new EPMessageBox(filename, numberOfItems);
                if (EPDialogResult.Ignore == IgnoreOrCancel)
                {
                    selection = dialog.ShowWithIgnore();
                }
                else if (EPDialogResult.Cancel == IgnoreOrCancel)
                {
                    selection = dialog.ShowWithCancel();
                }
                else
                {
                    // Only Ignore and Cancel are accepted, and the check runs only when a dialog
                    // is due.
                    throw new ArgumentOutOfRangeException(nameof(IgnoreOrCancel));
                }
                if (dialog.DoForAllItems)
                {
                    nextFileOperation = selection;
                }
            }

            // Counted down on every call, for files inside or outside, so each dialog shows a
            // smaller remaining count: with 3 items the first says 3 and the next says 2.
            numberOfItems--;
            return selection;
        }

        public string CheckCopyMoveWithDialog(string filename, string internalDirectory, bool getRelativePath=true)
        {
            // This path always offers Ignore, not Cancel.
            var selection = ShowCopyMoveDialog(filename, internalDirectory, EPDialogResult.Ignore);
            string newFileName = Path.Combine(internalDirectory, Path.GetFileName(filename));

            switch (selection)
            {
                case EPDialogResult.Ignore:
                case EPDialogResult.NONE:
                    newFileName = filename;
                    break;

                case EPDialogResult.Copy:
                    // File.Copy without overwrite throws if the target already exists, and the
                    // exception reaches the caller.
                    File.Copy(filename, newFileName);
                    break;

                case EPDialogResult.Move:
                    try
                    {
                        // If the move fails for any reason, the file is copied instead and the
                        // source stays in place; a failing copy then throws to the caller.
                        File.Move(filename, newFileName);
                    }
                    catch
                    {
                        File.Copy(filename, newFileName);
                    }
                    break;
                default:
                    break;
            }

            // Paths under the file server root are returned as .\ plus the relative part; all
            // other paths are returned unchanged.
            if (getRelativePath && WTIO.IsWithinDirectory(newFileName, WTDataPaths.FileServerPath))
            {
                return @".\" + WTIO.GetRelativePath(newFileName, WTDataPaths.FileServerPath);
            }
            return newFileName;
        }
    }
}
