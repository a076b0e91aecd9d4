using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Platform
{
    partial class PartsDefaultsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
      System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
      System.Drawing.StringFormat stringFormat2 = new System.Drawing.StringFormat();
      System.Drawing.StringFormat stringFormat3 = new System.Drawing.StringFormat();
      this.btnCancel = new WTButton();
      this.btnOK = new WTButton();
      this.lblFieldname = new Label();
      this.cboFieldName = new WTComboBox();
      this.cboMask = new WTComboBox();
      this.lblMask = new Label();
      this.cboMasksSub = new WTComboBox();
      this.lblMasksSub = new Label();
      this.txtDefaultValue = new ValidatableTextBox();
      this.lblDefaultValue = new Label();
      this.SuspendLayout();
      // 
      // WTViewContainer
      // 
      this.Titlebar.Help = true;
      this.Titlebar.Size = new System.Drawing.Size(268, 20);
      this.WTViewContainer.Location = new System.Drawing.Point(1, 21);
      this.WTViewContainer.Margin = new System.Windows.Forms.Padding(2);
      this.WTViewContainer.Size = new System.Drawing.Size(268, 171);
      // 
      // btnCancel
      // 
      this.btnCancel.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Font = null;
      this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
      this.btnCancel.Location = new System.Drawing.Point(310, 109);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Tag = "/T";
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.BaseFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.btnOK.Font = null;
      this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
      this.btnOK.Location = new System.Drawing.Point(229, 109);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 4;
      this.btnOK.Tag = "/T";
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // lblFieldname
      // 
      this.lblFieldname.Location = new System.Drawing.Point(12, 15);
      this.lblFieldname.Name = "lblFieldname";
      this.lblFieldname.Size = new System.Drawing.Size(90, 13);
      this.lblFieldname.TabIndex = 0;
      this.lblFieldname.Tag = "/T";
      this.lblFieldname.Text = "Field name";
      this.lblFieldname.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // cboFieldName
      // 
      this.cboFieldName.BackColor = System.Drawing.Color.White;
      this.cboFieldName.ColumnPadding = 6;
      this.cboFieldName.DrawMode = System.Windows.Forms.DrawMode.Normal;
      this.cboFieldName.DropDownHeight = 0;
      this.cboFieldName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboFieldName.DropDownWidth = 0;
      this.cboFieldName.ForcePopDown = false;
      this.cboFieldName.IsDroppedDown = false;
      stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
      stringFormat1.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
      stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
      stringFormat1.LineAlignment = System.Drawing.StringAlignment.Near;
      stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
      this.cboFieldName.ItemStringFormat = stringFormat1;
      this.cboFieldName.Location = new System.Drawing.Point(114, 13);
      this.cboFieldName.Margin = new System.Windows.Forms.Padding(2);
      this.cboFieldName.MaxDropDownItems = 0;
      this.cboFieldName.MaximizeHeightWhenDroppingDown = false;
      this.cboFieldName.Name = "cboFieldName";
      this.cboFieldName.NullValueEnabled = false;
      this.cboFieldName.ReadOnly = true;
      this.cboFieldName.RowPadding = 4;
      this.cboFieldName.SelectedIndex = -1;
      this.cboFieldName.SelectedItem = null;
      this.cboFieldName.Size = new System.Drawing.Size(170, 16);
      this.cboFieldName.Sorted = false;
      this.cboFieldName.TabIndex = 6;
      this.cboFieldName.Text = "Select field name";
      this.cboFieldName.TextAreaBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
      // 
      // cboMask
      // 
      this.cboMask.BackColor = System.Drawing.Color.White;
      this.cboMask.ColumnPadding = 6;
      this.cboMask.DrawMode = System.Windows.Forms.DrawMode.Normal;
      this.cboMask.DropDownHeight = 0;
      this.cboMask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboMask.DropDownWidth = 0;
      this.cboMask.ForcePopDown = false;
      this.cboMask.IsDroppedDown = false;
      stringFormat2.Alignment = System.Drawing.StringAlignment.Near;
      stringFormat2.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
      stringFormat2.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
      stringFormat2.LineAlignment = System.Drawing.StringAlignment.Near;
      stringFormat2.Trimming = System.Drawing.StringTrimming.Character;
      this.cboMask.ItemStringFormat = stringFormat2;
      this.cboMask.Location = new System.Drawing.Point(114, 36);
      this.cboMask.Margin = new System.Windows.Forms.Padding(2);
      this.cboMask.MaxDropDownItems = 0;
      this.cboMask.MaximizeHeightWhenDroppingDown = false;
      this.cboMask.Name = "cboMask";
      this.cboMask.NullValueEnabled = false;
      this.cboMask.ReadOnly = true;
      this.cboMask.RowPadding = 4;
      this.cboMask.SelectedIndex = -1;
      this.cboMask.SelectedItem = null;
      this.cboMask.Size = new System.Drawing.Size(170, 16);
      this.cboMask.Sorted = false;
      this.cboMask.TabIndex = 8;
      this.cboMask.Text = "Select field name";
      this.cboMask.TextAreaBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
      // 
      // lblMask
      // 
      this.lblMask.Location = new System.Drawing.Point(12, 37);
      this.lblMask.Name = "lblMask";
      this.lblMask.Size = new System.Drawing.Size(90, 13);
      this.lblMask.TabIndex = 7;
      this.lblMask.Tag = "/T";
      this.lblMask.Text = "Mask";
      this.lblMask.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // cboMasksSub
      // 
      this.cboMasksSub.BackColor = System.Drawing.Color.White;
      this.cboMasksSub.ColumnPadding = 6;
      this.cboMasksSub.DrawMode = System.Windows.Forms.DrawMode.Normal;
      this.cboMasksSub.DropDownHeight = 0;
      this.cboMasksSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboMasksSub.DropDownWidth = 0;
      this.cboMasksSub.ForcePopDown = false;
      this.cboMasksSub.IsDroppedDown = false;
      stringFormat3.Alignment = System.Drawing.StringAlignment.Near;
      stringFormat3.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
      stringFormat3.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
      stringFormat3.LineAlignment = System.Drawing.StringAlignment.Near;
      stringFormat3.Trimming = System.Drawing.StringTrimming.Character;
      this.cboMasksSub.ItemStringFormat = stringFormat3;
      this.cboMasksSub.Location = new System.Drawing.Point(114, 58);
      this.cboMasksSub.Margin = new System.Windows.Forms.Padding(2);
      this.cboMasksSub.MaxDropDownItems = 0;
      this.cboMasksSub.MaximizeHeightWhenDroppingDown = false;
      this.cboMasksSub.Name = "cboMasksSub";
      this.cboMasksSub.NullValueEnabled = false;
      this.cboMasksSub.ReadOnly = true;
      this.cboMasksSub.RowPadding = 4;
      this.cboMasksSub.SelectedIndex = -1;
      this.cboMasksSub.SelectedItem = null;
      this.cboMasksSub.Size = new System.Drawing.Size(170, 16);
      this.cboMasksSub.Sorted = false;
      this.cboMasksSub.TabIndex = 10;
      this.cboMasksSub.Text = "Select field name";
      this.cboMasksSub.TextAreaBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
      // 
      // lblMasksSub
      // 
      this.lblMasksSub.Location = new System.Drawing.Point(12, 60);
      this.lblMasksSub.Name = "lblMasksSub";
      this.lblMasksSub.Size = new System.Drawing.Size(90, 13);
      this.lblMasksSub.TabIndex = 9;
      this.lblMasksSub.Tag = "/T";
      this.lblMasksSub.Text = "Sub mask";
      this.lblMasksSub.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // txtDefaultValue
      // 
      this.txtDefaultValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.txtDefaultValue.Location = new System.Drawing.Point(114, 80);
      this.txtDefaultValue.Margin = new System.Windows.Forms.Padding(2);
      this.txtDefaultValue.Name = "txtDefaultValue";
      this.txtDefaultValue.Size = new System.Drawing.Size(76, 20);
      this.txtDefaultValue.TabIndex = 11;
      // 
      // lblDefaultValue
      // 
      this.lblDefaultValue.Location = new System.Drawing.Point(12, 82);
      this.lblDefaultValue.Name = "lblDefaultValue";
      this.lblDefaultValue.Size = new System.Drawing.Size(90, 13);
      this.lblDefaultValue.TabIndex = 12;
      this.lblDefaultValue.Tag = "/T";
      this.lblDefaultValue.Text = "Value";
      this.lblDefaultValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // PartsDefaultsForm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(270, 209);
      this.Controls.Add(this.lblDefaultValue);
      this.Controls.Add(this.txtDefaultValue);
      this.Controls.Add(this.cboMasksSub);
      this.Controls.Add(this.lblMasksSub);
      this.Controls.Add(this.cboMask);
      this.Controls.Add(this.lblMask);
      this.Controls.Add(this.cboFieldName);
      this.Controls.Add(this.lblFieldname);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Margin = new System.Windows.Forms.Padding(3);
      this.MaximumSize = new System.Drawing.Size(270, 220);
      this.MinimumSize = new System.Drawing.Size(270, 209);
      this.Name = "PartsDefaultsForm";
      this.Text = "Part\'s default";
      this.Controls.SetChildIndex(this.btnCancel, 0);
      this.Controls.SetChildIndex(this.btnOK, 0);
      this.Controls.SetChildIndex(this.lblFieldname, 0);
      this.Controls.SetChildIndex(this.cboFieldName, 0);
      this.Controls.SetChildIndex(this.lblMask, 0);
      this.Controls.SetChildIndex(this.cboMask, 0);
      this.Controls.SetChildIndex(this.lblMasksSub, 0);
      this.Controls.SetChildIndex(this.cboMasksSub, 0);
      this.Controls.SetChildIndex(this.txtDefaultValue, 0);
      this.Controls.SetChildIndex(this.lblDefaultValue, 0);
      this.Controls.SetChildIndex(this.Titlebar, 0);
      this.Controls.SetChildIndex(this.WTViewContainer, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
        }

        #endregion

    private WTButton btnCancel;
    private WTButton btnOK;
    private Label lblFieldname;
    private WTComboBox cboFieldName;
    private WTComboBox cboMask;
    private Label lblMask;
    private WTComboBox cboMasksSub;
    private Label lblMasksSub;
    private ValidatableTextBox txtDefaultValue;
    private Label lblDefaultValue;
  }
}
