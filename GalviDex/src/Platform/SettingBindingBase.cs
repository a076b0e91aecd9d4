/*
 * Holds a settings store and one reusable entity. A stored int key is written into that entity's
 * key field and returned only if the entity then exists.
 */
using GalviDex.Base;

namespace GalviDex.Platform {
	public class SettingBindingBase<T> : ISettingBound where T : WTDataBound, ISettingBound, new() {
		protected readonly WTSettings Set;
		protected readonly T Entity;

		protected SettingBindingBase(WTSettings set) {
			Set = set;

			T entity = new T {WTDP = WTDataProvider.GetDefaultInstance()};
			Entity = entity;
		}

		protected int? GetValueIfEntityExistsOrNull() {
			int? value = Set.GetSetting<int?>(InternalSetting());
			if (value == null) return null;

			Entity.SetFieldOrPropertyValueByName(Entity.KeyName, value);
			if (!Entity.Exists()) return null;

			return value;
		}

		/// <summary>
		/// Picks the name source by which interface the derived wrapper implements.
		/// </summary>
		protected string InternalSetting() => (this is ITempSettingBound ? ((ITempSettingBound) Entity).SettingName() : ((IAppUserSelectionBound) Entity).SelectionName());
	}
}
