/*
 * Loads a ChangePasswordModel from the user service for AppUserId and binds the three password
 * boxes to it, along with the Enabled state of the old-password box. On OK the model goes back to
 * the service's ChangePassword, and the returned PWDIssue decides the outcome. If there is no
 * issue, the form closes with OK. Otherwise the mismatch label is shown and focus may move to the
 * field concerned.
 */
using System;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Shared.Enums;
using static GalviDex.Shared.UIConstants.SkinIds;

namespace GalviDex.Platform {
	/// <summary>
	/// Displays change password window for logged-in user
	/// </summary>
	[SkinInfo(General)]
	public partial class ChangePassword : WTChildForm {
		protected readonly IUserService _userService;
		private ChangePasswordModel _model;
		/// <summary>
		/// Stays 0 when the single-argument constructor is used; InitModel passes it to GetModel.
		/// </summary>
		private readonly Int32 AppUserId;

		protected ChangePassword() {
			this.InitializeComponent();
		}
		public ChangePassword(IUserService userService) : this(userService, 0) {
		}
		public ChangePassword(IUserService userService, Int32 appUserId) {
			this._userService = userService;
			this.InitializeComponent();
			this.AppUserId = appUserId;
		}

		#region ====================== HANDLERS =======================
		private void btnCancel_Click(Object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnOk_Click(Object sender, EventArgs e) {
			var pwd = this.ChangeUserInternal();
			// The label shows for every result other than None; a result that is neither OldPwd
			// nor NewPwd leaves the form open without moving focus.
			this.lblPWDNoMatch.Visible = (pwd != PWDIssue.None);
			switch (pwd) {
				case PWDIssue.None:
					this.DialogResult = DialogResult.OK;
					this.Close();
					break;
				case PWDIssue.OldPwd:
					this.txtOldPwd.Focus();
					break;
				case PWDIssue.NewPwd:
					this.txtNewPwd.Focus();
					break;
			}
		}
		#endregion

		#region ====================== OVERRIDES ======================
		/// <summary>
		/// The model is loaded before base.InitModel runs.
		/// </summary>
		protected override void InitModel() {
			this.InitModel(this.AppUserId);
			base.InitModel();
		}
		protected virtual void InitModel(Int32 appUserId) {
			this._model = _userService.GetModel<ChangePasswordModel>(appUserId);
		}
		protected virtual PWDIssue ChangeUserInternal() => this._userService.ChangePassword(this._model);
		/// <summary>
		/// A new array is built on each read; the last entry binds IsOldPasswordEnabled to the
		/// old-password box's Enabled property instead of its text.
		/// </summary>
		protected BindingFormat[] ChangePasswordBindingFormats => new[] {
				new BindingFormat(nameof(ChangePasswordModel.OldPassword), this.txtOldPwd),
				new BindingFormat(nameof(ChangePasswordModel.NewPassword), this.txtNewPwd),
				new BindingFormat(nameof(ChangePasswordModel.PasswordRepeat), this.txtRepeatPwd),
				new BindingFormat(nameof(ChangePasswordModel.IsOldPasswordEnabled), this.txtOldPwd, propertyName: "Enabled"),
		};

		protected override void DataBinding() {
			WTForms.BindControls(this._model, this.ChangePasswordBindingFormats);
		}
		#endregion
	}
}
