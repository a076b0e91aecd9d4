/*
 * Builds a small login dialog with user and password boxes, with the given user filled in.
 * Pressing OK raises DataCommitted with the typed user and password, and its DialogResult closes
 * the dialog when it is shown with ShowDialog. Cancel closes it without raising the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base
{
    /// <summary>
    /// Asks for the database login (user and password) when the stored one is refused.
    /// </summary>
    public class WTLogin : WTChildForm
    {
        private readonly TextBox txtUser = new TextBox { Location = new Point(90, 12), Width = 160, Name = "txtUser" };
        /// <summary>
        /// The system password character hides what is typed.
        /// </summary>
        private readonly TextBox txtPassword = new TextBox { Location = new Point(90, 40), Width = 160, Name = "txtPassword", UseSystemPasswordChar = true };

        public event EventHandler<ValueEventArgs<UserLoginData>> DataCommitted;

        public WTLogin(string user)
        {
            Text = "Database login";
            ClientSize = new Size(270, 140);
            txtUser.Text = user;
            var btnOK = new WTButton { Text = "OK", Name = "btnOK", Location = new Point(90, 72), DialogResult = DialogResult.OK };
            var btnCancel = new WTButton { Text = "Cancel", Name = "btnCancel", Location = new Point(175, 72), DialogResult = DialogResult.Cancel };
            // Handlers run during the click, while the form is still open, and receive the text
            // exactly as typed.
            btnOK.Click += (s, e) => DataCommitted?.Invoke(this, new ValueEventArgs<UserLoginData>(new UserLoginData(txtUser.Text, txtPassword.Text)));
            WTViewContainer.Controls.AddRange(new Control[]
            {
                new Label { Text = "User", Location = new Point(12, 15), AutoSize = true, Name = "lblUser" }, txtUser,
                new Label { Text = "Password", Location = new Point(12, 43), AutoSize = true, Name = "lblPassword" }, txtPassword,
                btnOK, btnCancel
            });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Titlebar.Print = false;
        }
    }
}
