namespace GalviDex.Platform.Controls
{
    partial class NoteEditorControl
    {
        System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtNote;

        #region initializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.txtNote = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtNote
            // 
            this.txtNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNote.Location = new System.Drawing.Point(0, 0);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Size = new System.Drawing.Size(280, 150);
            this.txtNote.TabIndex = 0;
            // 
            // NoteEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtNote);
            this.Name = "NoteEditorControl";
            this.Size = new System.Drawing.Size(280, 150);
            this.Load += new System.EventHandler(this.NoteEditorControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
