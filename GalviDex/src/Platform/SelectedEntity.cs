using GalviDex.Base;

namespace GalviDex.Platform {
	/// <summary>
	/// Use this class to store persistent base data (machine, material, user role...), which users get assigned automatically,
	/// and have repeatedly instantly accessible, no matter if logged-in or not 
	/// </summary>
	public class SelectedEntity<T> : SettingBindingBase<T>, IAppUserSelectionBound
		where T : WTDataBound, IAppUserSelectionBound, new() {
		private static readonly SelectedEntity<T> si = new SelectedEntity<T>();

		private SelectedEntity() : base(AppUserSelections.GetInstance()) { }

		/// <summary>
		/// the ID of the stored entity, if this is set but the entity doesn't exist (anymore), it will return null
		/// </summary>
		public static int? KeyValue { get => si.GetValueIfEntityExistsOrNull(); set => si.Set.SetSetting(SelectionName, value); }

		/// <summary>
		/// the stored entity filled with its data, or null if no existing entity is stored
		/// </summary>
		public static T Instance {
			// KeyValue re-checks existence on every read and loads the stored id into Entity's key
			// before FillData. Every caller receives the same shared Entity instance, refilled
			// whenever Instance is read.
			get {
				if (KeyValue == null) return null;
				si.Entity.FillData(false);
				return si.Entity;
			}
		}

		/// <summary>
		/// the unique string to store the setting by
		/// </summary>
		public static string SelectionName => si.InternalSetting();

		string IAppUserSelectionBound.SelectionName() => SelectionName;
	}
}
