/*
 * A modal prompt asks for one line of text. The constructor fills the label, caption, default
 * value and optional limits, and Show turns an OK result into the typed text and any other result
 * into null. Both buttons set DialogResult and close the form. When the form loads, focus goes to
 * the text box and resizing is turned off. SetTextBoxHeight grows the box and the form together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;
using GalviDex.Base.UI.Controls.Messages;
using GalviDex.Shared.Logging;
using GalviDex.Shared.UIConstants;
using GalviDex.Shared.UIConstants.Actions;
using GalviDex.Base;

namespace GalviDex.Base.UI.Forms
{
    /// <summary>
    /// Apart from this attribute, the constructor also sets Skin from its skinId argument, which
    /// defaults to the same Tooling id.
    /// </summary>
    [SkinInfo(GalviDex.Shared.UIConstants.SkinIds.Tooling)]
    public class WTInputBoxForm : WTChildForm
    {
        private System.ComponentModel.IContainer components;
        private WTButton btn_OK;
        private WTButton btn_Cancel;
        private TableLayoutPanel tlp;
        private Panel panel;
        private WTLabel lbl_Input;
        private WTTextBox txt_Input;

        /// <summary>
        /// Readable even after Cancel. Use the return of Show to tell a cancelled dialog (null)
        /// from an empty entry ("").
        /// </summary>
        public string Value
        {
            get
            {
                return this.txt_Input.Text;
            }
        }

        public WTInputBoxForm()
        {
            InitializeComponent();
            // Content lives in tlp, so the inherited view container is kept out of sight.
            WTViewContainer.Visible = false;
            Load += OnLoad;
        }

        private void OnLoad(object sender, EventArgs eventArgs)
        {
            // Focus goes to the input so the user can type at once.
            txt_Input.Select();
            // This runs on Load, after the constructor may already have grown the form through
            // SetTextBoxHeight.
            Resizeable = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the controls exist before their texts
        /// are set.
        /// </summary>
        public WTInputBoxForm(string message_text, string header_text, string defaultValue = "", int? maxLength = null,
            int? inputTextBoxHeight = null, SkinIds skinId=SkinIds.Tooling)
            : this()
        {
            this.Skin = Skin.GetSkin(skinId);
            this.lbl_Input.Text = message_text;
            this.Text = header_text;
            this.txt_Input.Text = defaultValue;
            // Without a maxLength, the text box keeps its existing MaxLength.
            if (maxLength.HasValue)
            {
                this.txt_Input.MaxLength = maxLength.Value;
            }

            // When the language entries cannot be read, any exception is swallowed and the
            // captions "OK" and "Cancel" remain.
            try
            {
                this.btn_OK.Text = WTLang.GetEntry(@"WTInputBoxForm", @"btnOK").Caption;
                this.btn_Cancel.Text = WTLang.GetEntry(@"WTInputBoxForm", @"btnCancel").Caption;
            }
            catch
            {
            }
            // When this is null, the designer's 20 px single-line box stays.
            if (inputTextBoxHeight != null)
            {
                SetTextBoxHeight(inputTextBoxHeight.Value);
            }
        }

        /// <summary>
        /// Only grows. A requested height at or below the current one is ignored. From 20 to 60 px,
        /// the form and the box both grow by 40. Multiline is set first because a single-line
        /// TextBox keeps a font-fixed height. Restoring Top makes the growth go downward.
        /// </summary>
        public void SetTextBoxHeight(int newTxtInputHeight)
        {
            int sizeDifference = newTxtInputHeight - txt_Input.Height;
            if (sizeDifference > 0)
            {
                txt_Input.Multiline = true;
                txt_Input.ScrollBars = ScrollBars.Vertical;
                int top = txt_Input.Top;
                Height += sizeDifference;
                txt_Input.Height += sizeDifference;
                txt_Input.Top = top;
                Refresh();
            }
        }

        /// <summary>
        /// Only the message, header and skin are passed, so the box starts empty and no length or
        /// height limit is set.
        /// </summary>
        public static string Show(string message_text, string header_text, SkinIds skinId)
        {
            using (WTInputBoxForm form = new WTInputBoxForm(message_text, header_text, skinId:skinId))
            {
                // Enter triggers btn_OK as AcceptButton and Escape triggers btn_Cancel as
                // CancelButton.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    log.Debug("Dialog returned OK result, returning TextBox value");
                    return form.txt_Input.Text;
                }
                log.Debug("Dialog returned CANCEL result, returning null");
                return null;
            }
        }

        /// <summary>
        /// Static initializers have no instance, so the declaring type is found by reflection to
        /// name the logger.
        /// </summary>
        private readonly static Logger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult already ends ShowDialog; Close follows it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, so Escape and a click both
            // end with Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Left empty so no base location or size logic runs for this dialog.
        /// </summary>
        protected override void SetLocationAndSize(bool centerOnScreen)
        {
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
        /// tlp auto-sizes, with the label in row 0 and a fixed 70 px row 1 holding the panel with
        /// the box and buttons. The width is fixed at 370 by the equal minimum and maximum widths,
        /// while the height may range from 133 to 1000.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Input = new WTLabel();
            this.txt_Input = new WTTextBox();
            this.btn_OK = new WTButton();
            this.btn_Cancel = new WTButton();
            this.tlp = new TableLayoutPanel();
            this.panel = new Panel();
            this.tlp.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Titlebar
            // 
            this.Titlebar.Help = true;
            this.Titlebar.Location = new Point(1, 1);
            this.Titlebar.Size = new Size(368, 24);
            // 
            // WTViewContainer
            // 
            this.WTViewContainer.Dock = DockStyle.None;
            this.WTViewContainer.Location = new Point(2, 26);
            this.WTViewContainer.Size = new Size(10, 10);
            this.WTViewContainer.Visible = false;
            // 
            // lbl_Input
            // 
            this.lbl_Input.AutoSize = true;
            this.lbl_Input.BackColor = Color.White;
            this.lbl_Input.Bold = false;
            this.lbl_Input.Location = new Point(3, 0);
            this.lbl_Input.MaximumSize = new Size(330, 0);
            this.lbl_Input.Name = "lbl_Input";
            this.lbl_Input.Padding = new Padding(10);
            this.lbl_Input.Size = new Size(83, 33);
            this.lbl_Input.TabIndex = 0;
            this.lbl_Input.Text = "Input value:";
            this.lbl_Input.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_Input
            // 
            this.txt_Input.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_Input.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txt_Input.Location = new Point(9, 6);
            this.txt_Input.Name = "txt_Input";
            this.txt_Input.Size = new Size(344, 20);
            this.txt_Input.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btn_OK.Font = null;
            this.btn_OK.ForeColor = Color.FromArgb(66, 66, 66);
            this.btn_OK.Location = new Point(183, 34);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BaseFont = new Font("Microsoft Sans Serif", 8.25F);
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Font = null;
            this.btn_Cancel.ForeColor = Color.FromArgb(66, 66, 66);
            this.btn_Cancel.Location = new Point(264, 34);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // tlp
            // 
            this.tlp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlp.AutoSize = true;
            this.tlp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlp.BackColor = Color.White;
            this.tlp.ColumnCount = 1;
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp.Controls.Add(this.panel, 0, 1);
            this.tlp.Controls.Add(this.lbl_Input, 0, 0);
            this.tlp.Location = new Point(1, 25);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 2;
            this.tlp.RowStyles.Add(new RowStyle());
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            this.tlp.Size = new Size(368, 103);
            this.tlp.TabIndex = 4;
            // 
            // panel
            // 
            this.panel.AutoSize = true;
            this.panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel.Controls.Add(this.txt_Input);
            this.panel.Controls.Add(this.btn_Cancel);
            this.panel.Controls.Add(this.btn_OK);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new Point(3, 36);
            this.panel.Name = "panel";
            this.panel.Size = new Size(362, 64);
            this.panel.TabIndex = 1;
            // 
            // WTInputBoxForm
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(370, 133);
            this.Controls.Add(this.tlp);
            this.MaximumSize = new Size(370, 1000);
            this.MinimumSize = new Size(370, 133);
            this.Name = "WTInputBoxForm";
            this.Padding = new Padding(1, 1, 1, 17);
            this.Text = "LanriNor";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.Titlebar, 0);
            this.Controls.SetChildIndex(this.WTViewContainer, 0);
            this.Controls.SetChildIndex(this.tlp, 0);
            this.tlp.ResumeLayout(false);
            this.tlp.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
