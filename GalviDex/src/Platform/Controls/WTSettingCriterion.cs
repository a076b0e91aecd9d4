/*
 * Nullable-int criteria that mirror an application-wide temporary setting. Each instance loads its
 * value from the shared TempSettings singleton at construction and loads it again whenever a
 * PropertyChanged event names its setting. Subclasses supply the current value and the setting
 * name, here the active Tool key and the active Part key.
 */
using System.ComponentModel;
using GalviDex.Base;
using GalviDex.Base.UI.Search;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.Controls
{
    public abstract class WTSettingCriterion : NullableIntValueCriterion
    {
        protected static TempSettings TS = TempSettings.GetInstance();

        public WTSettingCriterion(string name) : base(name)
        {
            Set(null);
            TS.PropertyChanged += TS_PropertyChanged;
        }

        protected abstract int? WTSettingValue { get; }

        protected abstract string WTSettingName { get; }

        public override sealed void Set(object valueExpression)
        {
            // The argument is always ignored, and a null setting becomes 0. That is why the
            // constructor and the change handler simply pass null.
            base.Set(WTSettingValue ?? 0);
        }

        private void TS_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == WTSettingName)
                Set(null);
        }
    }

    public class ActiveToolNrCriterion : WTSettingCriterion
    {
        public ActiveToolNrCriterion(string name) : base(name)
        {
        }

        protected override int? WTSettingValue
        {
            get { return ActiveEntity<Tool>.KeyValue; }
        }

        protected override string WTSettingName
        {
            get { return ActiveEntity<Tool>.SettingName; }
        }
    }

    public class ActivePartIDCriterion : WTSettingCriterion
    {
        public ActivePartIDCriterion(string name) : base(name)
        {
        }

        protected override int? WTSettingValue
        {
            get { return ActiveEntity<Part>.KeyValue; }
        }

        protected override string WTSettingName
        {
            get { return ActiveEntity<Part>.SettingName; }
        }
    }
}
