/*
 * Binds an AddUserModel from the user service to the name, no-login, password and mismatch-label
 * controls. On OK an empty name does nothing, and an existing name shows a message. Any other name
 * goes to AddUser, and the form stays open when the resulting model reports mismatched passwords.
 * Toggling the checkbox asks the service to refresh the model and rebinds when a different object
 * comes back.
 */
using System;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Business.Interfaces;
using GalviDex.Models;

namespace GalviDex.Platform {
	/// <summary>
	/// Displays add user window
	/// </summary>
	public sealed partial class frmAddUser : WTTechForm {
		private readonly IUserService _userService;
		private AddUserModel _model;

		public frmAddUser(IUserService userService) {
			_userService = userService;
			this.InitializeComponent();
		}

		#region ====================== OVERRIDES ======================
		protected override void InitModel() {
			this._model = _userService.GetModel<AddUserModel>();
			base.InitModel();
		}
		protected override void DataBinding() {
			BindingFormats = new[] {
				new BindingFormat(nameof(AddUserModel.Name), this.txtName),
				new BindingFormat(nameof(AddUserModel.IsNoLogin), this.chkNoLogin),
				new BindingFormat(nameof(AddUserModel.NewPassword), this.txtNewPwd),
				new BindingFormat(nameof(AddUserModel.PasswordRepeat), this.txtRepeatPwd),
				new BindingFormat(nameof(AddUserModel.IsNewPasswordEnabled), this.txtNewPwd, propertyName: "Enabled"),
				new BindingFormat(nameof(AddUserModel.IsRepeatPasswordEnabled), this.txtRepeatPwd, propertyName: "Enabled"),
				new BindingFormat(nameof(AddUserModel.PasswordsMismatch), this.lblPWDNoMatch, propertyName: "Visible"),
			};
			WTForms.BindControls(this._model, this.BindingFormats);

			// Editing either password box clears PasswordsMismatch, the flag bound to the label's
			// Visible property.
			this.txtNewPwd.TextChanged += this.PwdTextChanged;
			this.txtRepeatPwd.TextChanged += this.PwdTextChanged;
		}
		private void PwdTextChanged(object sender, EventArgs eventArgs) => _model.PasswordsMismatch = false;
		#endregion

		private void btnOK_Click(object sender, EventArgs e) {
			// Check if user exists first
			if (_model.Name != string.Empty) {
				if (!_userService.UserExists(_model.Name)) {
					// A null result keeps the current model, so the PasswordsMismatch check below
					// still has a model to read.
					this._model = this._userService.AddUser(this._model) ?? this._model;
					if (_model.PasswordsMismatch) {
						txtNewPwd.Focus();
						return;
					}
					this.DialogResult = DialogResult.OK;
				} else {
					// The message takes the name from the text box, not from the model.
					ShowMessageBox(WTLang.GetMsg(MsgNames.WTT_ExRoleAlreadyExists, "There already exists a User Role stored as \"<1>\"").Replace("<1>", this.txtName.Text));
				}
			}
		}

		private void chkNoLogin_CheckedChanged(object sender, EventArgs e) {
			this._model.IsNoLogin = ((CheckBox) sender).Checked;
			var refreshed = _userService.Refresh(this._model);
			// Rebinding happens only for a new object; each control's old bindings are cleared
			// first so no control property gets a second binding.
			if (!ReferenceEquals(refreshed, this._model)) {
				this._model = refreshed;
				foreach (Control control in new Control[] { this.txtName, this.chkNoLogin, this.txtNewPwd, this.txtRepeatPwd, this.lblPWDNoMatch }) {
					control.DataBindings.Clear();
				}
				WTForms.BindControls(this._model, this.BindingFormats);
			}
		}
	}
}
