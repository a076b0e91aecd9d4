using GalviDex.Base;

namespace GalviDex.Platform {
	/// <summary>
	/// Use this class to store persistent base data (machine, material, user role...), which users get assigned manually,
	/// and have repeatedly instantly accessible, no matter if logged-in or not 
	/// </summary>
	public class ActiveEntity<T> : SettingBindingBase<T>, ITempSettingBound
		where T : WTDataBound, ITempSettingBound, new() {
		private static readonly ActiveEntity<T> si = new ActiveEntity<T>();

		private ActiveEntity() : base(TempSettings.GetInstance()) { }

		/// <summary>
		/// the ID of the stored entity, if this is set but the entity doesn't exist (anymore), it will return null
		/// </summary>
		public static int? KeyValue { get => si.GetValueIfEntityExistsOrNull(); set => si.Set.SetSetting(SettingName, value); }

		/// <summary>
		/// the stored entity filled with its data, or null if no existing entity is stored
		/// </summary>
		public static T Instance {
			// KeyValue re-checks existence on every read and loads the id into Entity's key, so
			// FillData loads that record. Every caller gets the same shared Entity object,
			// refilled on each read.
			get {
				if (KeyValue == null) return null;
				si.Entity.FillData(false);
				return si.Entity;
			}
		}

		/// <summary>
		/// the unique string to store the setting by
		/// </summary>
		public static string SettingName => si.InternalSetting();

		string ITempSettingBound.SettingName() => SettingName;
	}
}
