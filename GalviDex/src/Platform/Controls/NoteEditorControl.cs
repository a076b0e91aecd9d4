/*
 * A multi-line note box that remembers its starting text so callers can ask whether it was edited;
 * NoteEditorPopup places the same editor in a Popup tied to a parent control.
 */
using System;
using System.Windows.Forms;

namespace GalviDex.Platform.Controls
{
    public partial class NoteEditorControl : UserControl
    {
        private string InitialNoteText;

        public bool ReadOnly
        {
            get => txtNote.ReadOnly;
            set => txtNote.ReadOnly = value;
        }

        public NoteEditorControl(string InitNoteText)
        {
            InitializeComponent();
            // Null becomes an empty string, so NoteTextChanged always compares against a non-null
            // value.
            txtNote.Text = InitialNoteText = InitNoteText ?? string.Empty;
        }

        public string NoteText => txtNote.Text ?? string.Empty;

        public bool NoteTextChanged => !InitialNoteText.Equals(txtNote.Text);

        private void NoteEditorControl_Load(object sender, EventArgs e)
        {
            // Puts the caret at the end with nothing selected when the control loads.
            txtNote.SelectionStart = txtNote.Text.Length;
            txtNote.DeselectAll();
        }
    }

    public class NoteEditorPopup : NoteEditorControl
    {
        public Popup Popup;

        public NoteEditorPopup(string InitNoteText, Control parent) : base(InitNoteText)
        {
            Popup = new Popup(this, parent);
        }
    }
}
