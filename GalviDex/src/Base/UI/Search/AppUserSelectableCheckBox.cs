/*
 * Check box whose checked state is persisted in the shared AppUserSelections store under
 * SelPropertyName: each click or SetCheckedAndSave writes it, and RestoreAppUserSelection reads it
 * back. Both do nothing while AppUserSelectionOperationsEnabled is false or no property name is
 * set. Restoring makes sure CheckedChanged handlers, such as the base class's criterion update,
 * run even when the stored value equals the current one.
 */
using System;
using System.Reflection;



namespace GalviDex.Base.UI.Search {

	/// <summary>
	/// сheckbox, который сохраняет своё состояние в объекте AppUserSelections.
	/// </summary>
	public class AppUserSelectableCheckBox : CriterionCheckBox, IAppUserSelectable {
		public AppUserSelectableCheckBox() {
			AppUserSelectionOperationsEnabled = true;
			Click += (sender, args) => SaveAppUserSelection();
		}

		public bool AppUserSelectionOperationsEnabled { get; set; }

		public string SelPropertyName { get; set; }

		public void SetCheckedAndSave(bool _checked) {
			Checked = _checked;
			SaveAppUserSelection();
		}

		/// <summary>
		/// сохранение выбора пользователя
		/// </summary>
		public void SaveAppUserSelection() {
			if (AppUserSelectionOperationsEnabled && !string.IsNullOrEmpty(SelPropertyName)) {
				log.Debug($"Saving AppUserSelection value: {SelPropertyName}={Checked}");
				AUSel.SetSetting(SelPropertyName, Checked);
			}
		}

		/// <summary>
		///     восстановление сохранённого ранее состояния чекбокса
		/// </summary>
		public void RestoreAppUserSelection() {
			if (AppUserSelectionOperationsEnabled && !string.IsNullOrEmpty(SelPropertyName)) {
				try {
					var oldChecked = Checked;
					try {
						// An InvalidOperationException from the lookup is swallowed, leaving
						// Checked as it was.
						Checked = Convert.ToBoolean(AUSel.GetPropertyValue(SelPropertyName));
					} catch (InvalidOperationException) {
					}

					log.Debug($"AppUserSelection value restored: {SelPropertyName}={Checked}");

					// Assigning Checked its current value raises no CheckedChanged, so the event
					// is raised by hand to push the restored state into the criterion.
					if (Checked == oldChecked) {
						OnCheckedChanged(EventArgs.Empty);
					}
				} catch (Exception ex) {
					log.Debug($"Error happened when restoring AppUserSelection for {Name}, see exception details below:");
					ex.Exception2Console(true);
					throw ex;
				}
			}
		}

		private static readonly Logger log =
			LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None);

		private static readonly AppUserSelections AUSel = AppUserSelections.GetInstance();
	}
}
