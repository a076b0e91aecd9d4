/*
 * Shows a file path either as a clickable link label or, in edit mode, as a text box placed in the
 * same spot. ToggleEditMode switches between the two, and leaving edit mode commits the typed text
 * through SetLink. SetLink trims the path, keeps both controls and the link area in step, and
 * raises LinkChanged. A click on the link passes the path to OpenLink, which starts it through
 * Process.Start. The Validated handler also commits an edit in progress.
 */
using GalviDex.Base.IOServices.FileHelper;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public class FileLinkControl : UserControl
    {
        private IContainer components;
        private LinkLabel lnkLink;
        private WTTextBox txtLink;

        public FileLinkControl()
        {
            InitializeComponent();
            EditMode = false;
            UpdateControlVisibility();

            // DataBoundControl is lnkLink, so text written to it by a binding goes through SetLink
            // and gets its link area rebuilt.
            DataBoundControl.TextChanged += FileLinkControl_TextChanged;

        }
        private void FileLinkControl_TextChanged(object sender, EventArgs e)
        {
            FileLink = ((Control)sender).Text;
        }
        private void UpdateControlVisibility()
        {
            txtLink.Enabled = EditMode;
            // The text box takes the label's background so the swap between the two controls shows
            // no colour change.
            txtLink.BackColor = lnkLink.BackColor;
            lnkLink.Visible = !EditMode;
            // Both controls overlap, so z-order decides which one is visible on top.
            if (EditMode)
            {
                txtLink.BringToFront();
                lnkLink.SendToBack();
            }
            else
            {
                txtLink.SendToBack();
                lnkLink.BringToFront();
                ShowLine();
            }

        }

        private void ShowLine()
        {
        }
        public Control DataBoundControl
        {
            get { return lnkLink; }
        }


        public event EventHandler<ValueEventArgs<string>> LinkChanged;
        private bool EditMode;

        private void SetLink(string Link)
        {
            if (string.IsNullOrEmpty(Link))
            {
                // LinkChanged still fires for null or empty input, carrying the original untrimmed
                // value.
                txtLink.Text = lnkLink.Text = "";
                lnkLink.Links.Clear();
            }
            else
            {
                Link = Link.Trim();
                txtLink.Text = Link;
                lnkLink.Text = Link;
                lnkLink.Links.Clear();
                // The whole text is one link area whose LinkData is the trimmed path that
                // lnkLink_LinkClicked hands to OpenLink.
                lnkLink.Links.Add(0, Link.Length, Link);
            }
            LinkChanged?.Invoke(this, new ValueEventArgs<string>(Link));
        }
        public string FileLink
        {
            // In edit mode this returns the text being typed, which has not been committed yet.
            get { return EditMode ? txtLink.Text : lnkLink.Text; }
            set { SetLink(value); }
        }

        public bool IsInEditMode
        {
            get { return EditMode; }
        }
        public bool ToggleEditMode()
        {
            // Returns the new mode, so true means the control is now editing.
            if (EditMode)
            {
                EditMode = !EditMode;
                SetLink(txtLink.Text);
                UpdateControlVisibility();
            }
            else
            {
                EditMode = !EditMode;
                txtLink.Enabled = EditMode;
                UpdateControlVisibility();
                lnkLink.Text = txtLink.Text;
                txtLink.Focus();
            }
            return EditMode;
        }

        private void lnkLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenLink(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// Uses link as-is if it names an existing file, otherwise tries it relative to
        /// WTDataPaths.FileServerPath. If Path.Combine throws or the combined file does not exist,
        /// the raw link string is started instead, and a Win32Exception from a failed start is
        /// swallowed.
        /// </summary>
        public static void OpenLink(string link)
        {
            string path = null;
            if (File.Exists(link))   // Path is located at the std location
            {
                path = link;
            }
            else   // Path is located relative to the data location
            {
                try
                {
                    path = Path.Combine(WTDataPaths.FileServerPath, link);
                }
                catch (Exception)
                {
                    path = null;
                }
                // The relative path is not pointing to an existing file 
                // Leave path to null
                if (!File.Exists(path))
                    path = null;
            }
            try
            {
                Process.Start(path ?? link);
            }
            catch (Win32Exception)
            {
            }
        }

        private void FileLinkControl_Validated(object sender, EventArgs e)
        {
            if (EditMode) ToggleEditMode();
        }

        private void FileLinkControl_Paint(object sender, PaintEventArgs e)
        {
            // The label sits at x = 1, so it is 2 pixels narrower than the control while the text
            // box fills the full width.
            lnkLink.Width = Width - 2;
            txtLink.Width = Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lnkLink = new System.Windows.Forms.LinkLabel();
            this.txtLink = new WTTextBox();
            this.SuspendLayout();
            // 
            // lnkLink
            // 
            this.lnkLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.lnkLink.AutoEllipsis = true;
            this.lnkLink.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lnkLink.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkLink.Location = new System.Drawing.Point(1, 2);
            this.lnkLink.Margin = new System.Windows.Forms.Padding(3);
            this.lnkLink.Name = "lnkLink";
            this.lnkLink.Size = new System.Drawing.Size(84, 15);
            this.lnkLink.TabIndex = 21;
            this.lnkLink.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lnkLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLink_LinkClicked);
            // 
            // txtLink
            // 
            this.txtLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtLink.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtLink.Location = new System.Drawing.Point(0, 0);
            this.txtLink.Name = "txtLink";
            this.txtLink.Size = new System.Drawing.Size(86, 20);
            this.txtLink.TabIndex = 22;
            this.txtLink.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FileLinkControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtLink);
            this.Controls.Add(this.lnkLink);
            this.Name = "FileLinkControl";
            this.Size = new System.Drawing.Size(86, 20);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FileLinkControl_Paint);
            this.Validated += new System.EventHandler(this.FileLinkControl_Validated);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
