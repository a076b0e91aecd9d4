/*
 * Combo box that feeds its selected value into an attached criterion and persists that value in
 * AppUserSelections under SelPropertyName. An optional master check box switches it on or off:
 * with MasterCheckBoxAsDisabler true (the default), a checked master disables it, and clicking the
 * combo moves the master to the enabling state. Persistence starts only once a data source is
 * bound, pauses while the source changes, and is suppressed during a restore so restored values
 * are not saved again.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI.Search {
	public class CriterionComboBox : WTComboBox, IAppUserSelectable {
		public bool AppUserSelectionOperationsEnabled { get; set; }
		public ICriterion Criterion;

		public CheckBox MasterCheckBox {
			get => _MasterCheckBox;
			set {
				_MasterCheckBox = value;
				if (value != null) {
					_MasterCheckBox.CheckedChanged += _MasterCheckBox_CheckedChanged;
					// Runs the handler once right away so the combo's color and criteria match the
					// master's current state.
					_MasterCheckBox_CheckedChanged(_MasterCheckBox, new EventArgs());
				}
			}
		}

		private CheckBox _MasterCheckBox;

		private void _MasterCheckBox_CheckedChanged(object sender, EventArgs e)
			=> ProcessMasterCheckBoxChange((sender as CheckBox).Checked);

		protected virtual void ProcessMasterCheckBoxChange(bool isChecked) {
			//  disable / enable combobox input here
			BackColor = (isChecked ^ MasterCheckBoxAsDisabler) ? DefaultBackColor : DefaultDisabledBackColor;

			//  disable / enable combo's criterion
			SwitchCriteria(isChecked ^ MasterCheckBoxAsDisabler);
		}

		protected virtual void SwitchCriteria(bool enableCriteria) { }

		public bool MasterCheckBoxAsDisabler = true;

		/// <summary>
		///     Boolean flag used by RestoreAppUserSelection to determine that AppUserSelection restore operation is in progress
		///     in order to skip SaveAppUserSelection execution when setting property values, which would result in resaving
		///     incorrect property values in AppUserSelections instance, which in turn may result in incorrest value being
		///     restored when RestoreAppUserSelection is called next time
		/// </summary>
		bool IsRestoringAppUserSelection;

		public CriterionComboBox() {
			AppUserSelectionOperationsEnabled = false;

			Click += this.CriterionComboBox_Click;
			DataSourceChanging += CriterionComboBox_DataSourceChanging;
			DataSourceChanged += CriterionComboBox_DataSourceChanged;
		}

		private void SetMasterBoxChecked(bool _checked) {
			if (MasterCheckBox != null) {
				if (MasterCheckBox is AppUserSelectableCheckBox) {
					(MasterCheckBox as AppUserSelectableCheckBox).SetCheckedAndSave(_checked);
				} else {
					MasterCheckBox.Checked = _checked;
				}
			}
		}

		/// <summary>
		/// Clicking the combo sets the master to the state that enables it (unchecked when the
		/// master acts as a disabler).
		/// </summary>
		private void CriterionComboBox_Click(object sender, EventArgs e) => SetMasterBoxChecked(!MasterCheckBoxAsDisabler);

		private void CriterionComboBox_DataSourceChanging(object sender, EventArgs e) {
			AppUserSelectionOperationsEnabled = false;
		}

		private void CriterionComboBox_DataSourceChanged(object sender, EventArgs e) {
			AppUserSelectionOperationsEnabled = true;
			if (DataSource != null) {
				SelectedValueChanged += CriterionComboBox_SelectedValueChanged;

				// When nothing is saved yet, the current selection goes to the criterion (and is
				// saved) and the master is put in its disabling state, so a new combo starts
				// switched off.
				if (String.IsNullOrEmpty(SelPropertyName) == false
				    && AppUserSelections.GetInstance().SettingExists(SelPropertyName) == false) {
					CriterionComboBox_SelectedValueChanged(this, EventArgs.Empty);
					SetMasterBoxChecked(MasterCheckBoxAsDisabler);
				}
			}
		}

		public virtual void LoadData(WTDataProvider wtdp) { }

		private void CriterionComboBox_SelectedValueChanged(object sender, EventArgs e) => SetCriteria(SelectedValue);

		protected virtual void SetCriteria(object selectedValue) {
			if (Criterion != null) {
				// A null selection, such as SelectedIndex -1 after Reset, clears the criterion and
				// is not saved; a value is set and then persisted.
				if (selectedValue == null) {
					(this.Criterion as Criterion).Reset();
				} else {
					(this.Criterion as Criterion).Set(selectedValue);
					SaveAppUserSelection();
				}
			}
		}

		public void Reset() => SelectedIndex = -1;

		#region IAppUserSelectable Implementation

		public string SelPropertyName { get; set; }

		public void SaveAppUserSelection() {
			if (AppUserSelectionOperationsEnabled && !string.IsNullOrEmpty(SelPropertyName)
			    && !IsRestoringAppUserSelection) {
				log.Debug($"Saving AppUserSelection value: {SelPropertyName}={SelectedValue}");
				AppUserSelections.GetInstance().SetSetting(SelPropertyName, SelectedValue);
			}
		}

		public void RestoreAppUserSelection() {
			if (AppUserSelectionOperationsEnabled && !string.IsNullOrEmpty(SelPropertyName)) {
				IsRestoringAppUserSelection = true;
				try {
					// The saved value is read back as a nullable int and compared with
					// SelectedValue through Convert.ToInt32.
					var savedValue = AppUserSelections.GetInstance().GetSetting<int?>(SelPropertyName, null);

					// A missing value, or one equal to NullValue, clears the selection and puts
					// the master in its disabling state.
					if (savedValue == null || savedValue.Equals(NullValue))
					{
						Reset();
						if (MasterCheckBox != null) {
							SetMasterBoxChecked(MasterCheckBoxAsDisabler);
						}
					} else {
						if (SelectedValue != null && savedValue == Convert.ToInt32(SelectedValue)) {
							//  if the value was the same then trigger the change event method manually
							OnSelectedValueChanged(EventArgs.Empty);
						} else {
							//  otherwise set the saved value (this will trigger SelectedValueChanged event)
							SelectedValue = savedValue;
						}
					}

					log.Debug($"AppUserSelection value restored: {SelPropertyName}={SelectedValue}");
				} catch (Exception ex) {
					log.Warn("An error has occured when restoring value of '{0}' in AppUserSelections: {1}",
						SelPropertyName, ex.Message);
					throw;
				} finally {
					// Cleared in finally so that a failed restore does not block saving from then
					// on.
					IsRestoringAppUserSelection = false;
				}
			}
		}
		#endregion

		/// <summary>
		/// Value that stands for "no selection" when a saved setting is restored.
		/// </summary>
		public object NullValue;

		private static readonly Logger log =
			LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType,
				LogDestination.None);
	}
}
