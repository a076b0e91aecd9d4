/*
 * Provides the shared machinery for settings classes whose public properties map one-to-one to
 * stored values. The constructor uses reflection to sort the concrete class's property names into
 * string, boolean and other lists, which decide the column each value uses in the database (ValC,
 * ValB or ValL). By default values live in the registry under SettingRoot: GetSetting<T> reads
 * them by the caller's property name, and SetSetting writes or removes them and raises
 * PropertyChanged. ReRead clears the values and reloads them from the settings table, WriteToDB
 * copies them back, and subclasses can override the read and write methods to use the database
 * directly.
 */
namespace GalviDex.Base
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using System.Data.Common;

    public abstract class WTSettings : INotifyPropertyChanged, ISettingsContainer
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The enum names become column suffixes: C for text, B for booleans and L for every other
        /// type, giving ValC, ValB and ValL.
        /// </summary>
        protected enum STypeChar { C, B, L }
        protected abstract string TableName { get; }
        protected abstract bool UserDependent { get; }
        /// <summary>
        /// The mode name is used as the key column name in every query, so a Setting or Selection
        /// column must exist in the table.
        /// </summary>
        protected enum eMode { Setting, Selection }
        protected abstract eMode Mode { get; }
        protected abstract string SettingRoot { get; }

        /// <summary>
        /// Names of the saved properties, grouped by storage column. They are filled once in the
        /// constructor and walked by Flush, ReRead and WriteToDB.
        /// </summary>
        protected readonly List<string> SettingListL, SettingListC, SettingListB;

        /// <summary>
        /// Runs before a subclass constructor body, and GetType() returns the concrete class, so
        /// derived properties are included. A property whose SettingDetails has DoNotSave set is
        /// skipped. int?, enums and every other type that is not text or bool go to the L list.
        /// </summary>
        public WTSettings()
        {
            SettingListB = new List<string>();
            SettingListC = new List<string>();
            SettingListL = new List<string>();

            foreach (var p in GetType().GetProperties())
            {
                var x = p.GetCustomAttributes(typeof(SettingDetails), false);
                if (x.Length == 1 && (x[0] as SettingDetails).DoNotSave)
                {
                    continue;
                }

                if (p.PropertyType == typeof(string))
                {
                    SettingListC.Add(p.Name);
                }
                else if (p.PropertyType == typeof(bool) || p.PropertyType == typeof(bool?))
                {
                    SettingListB.Add(p.Name);
                }
                else
                {
                    SettingListL.Add(p.Name);
                }
            }
        }

        /// <summary>
        /// Looks up the property by exact name and applies the same type rule as the constructor.
        /// </summary>
        protected STypeChar GetTypeChar(string propertyName)
        {
            var pi = GetType().GetProperty(propertyName);
            if (pi.PropertyType == typeof(string))
            {
                return STypeChar.C;
            }
            if (pi.PropertyType == typeof(bool) || pi.PropertyType == typeof(bool?))
            {
                return STypeChar.B;
            }
            return STypeChar.L;
        }

        /// <summary>
        /// Reads without casting, so a value that fails to convert still counts as present; only
        /// WTItemNotFoundException means absent.
        /// </summary>
        public bool SettingExists(string settingName)
        {
            try
            {
                GetSetting(settingName, false);
                return true;
            }
            catch (WTItemNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Registry read: the key is SettingName under SettingRoot. A missing value throws
        /// WTItemNotFoundException instead of returning null.
        /// </summary>
        protected virtual object GetSetting(string SettingName, bool castResult = true, Type targetType = null)
        {
            var res = WTDataExchange.GetRegistry(SettingRoot, SettingName);
            if (res == null)
            {
                throw new WTItemNotFoundException($"Setting value is not found: {SettingName}");
            }
            return castResult ? CastSettingValue(SettingName, res, targetType) : res;
        }

        /// <summary>
        /// Converts a raw value to targetType, or else to the type of the property of that name
        /// declared on the concrete class, matched case-insensitively. Nullable types convert to
        /// their underlying type, so a stored "5" for an int? property becomes the int 5. If
        /// conversion throws, the value's text is returned; if no type is found, the value is
        /// returned unchanged.
        /// </summary>
        protected object CastSettingValue(string settingName, object settingValue, Type targetType = null)
        {
            var cType = targetType ?? GetType().GetProperty(settingName,
                                                            BindingFlags.Public |
                                                            BindingFlags.Instance |
                                                            BindingFlags.GetProperty |
                                                            BindingFlags.DeclaredOnly |
                                                            BindingFlags.IgnoreCase)?.PropertyType;
            try
            {
                return cType == null ? settingValue : Convert.ChangeType(settingValue, Nullable.GetUnderlyingType(cType) ?? cType);
            }
            catch (Exception)
            {
                return settingValue.ToString();
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A null value deletes the registry entry instead of storing null, and listeners get
        /// PropertyChanged either way. CallerMemberName supplies the property name when this is
        /// called from a setter.
        /// </summary>
        public virtual void SetSetting( [CallerMemberName] string SettingName = null, object Value = null)
        {
            if (Value == null)
            {
                WTDataExchange.RemoveRegistryValue( SettingRoot, SettingName);
            }
            else
            {
                WTDataExchange.SetRegistry(SettingRoot, SettingName, Value);
            }

            OnPropertyChanged(SettingName);
        }

        /// <summary>
        /// For example, SelAddressNr with nothing stored returns its null default. With "12"
        /// stored, CastSettingValue yields 12, which unboxes to the int? 12. A value that fell back
        /// to text fails the (T) cast and is rethrown as WTWrongArgumentsException naming the class
        /// and the setting.
        /// </summary>
        public T GetSetting<T>([CallerMemberName] string settingName = null, T defaultValue =default)
        {
            try
            {
                return (T)GetSetting(settingName, targetType: typeof(T));
            }
            catch (WTItemNotFoundException)
            {
                return defaultValue;
            }
            catch (InvalidCastException e)
            {
                throw new WTWrongArgumentsException($"Invalid cast error when getting {GetType().Name}.{settingName}", e);
            }
        }

        /// <summary>
        /// Without user dependence every row of the table is deleted; otherwise only the rows of
        /// the given user are deleted.
        /// </summary>
        public void DBRemoveAll(WTDataProvider wtdp, int AppUserId)
        {
            var uDepfilter = UserDependent ? $" WHERE AppUserId = {AppUserId}" : string.Empty;
            wtdp.ExecuteNonQuery(cmd: $"DELETE FROM {TableName}" + uDepfilter, dbConnection: null, dbTransaction: null, useAlternativeErrorHandling: false);
        }

        /// <summary>
        /// For AppUserSelections.SelPreferred this gives SELECT [ValB] AS SelPreferred FROM
        /// [AppUserSelections] WHERE Selection = 'SelPreferred'. Callers append the user filter
        /// starting with AND, because the query already has a WHERE.
        /// </summary>
        protected virtual string GetSelectQuery(string FieldName, STypeChar SettingType)
        {
            return $"SELECT [Val{SettingType}] AS {FieldName} FROM [{TableName}] WHERE {Mode} = '{FieldName}'";
        }

        /// <summary>
        /// Flush first removes every value, so settings without a database row end up absent and
        /// read as their defaults. Each list is read with its own column and field type (bool,
        /// string or int) and stored through SetSetting.
        /// </summary>
        public virtual void ReRead(WTDataProvider wtdp, int AppUserId)
        {
            Flush();
            var uDepfilter = UserDependent ? $" AND AppUserId = {AppUserId}" : string.Empty;

            foreach (var settingName in SettingListB)
            {
                using (var ds = wtdp.OpenDataset(GetSelectQuery(settingName, STypeChar.B) + uDepfilter, null, null))
                {
                    if (!ds.IsEmpty())
                    {
                        SetSetting(settingName, ds.GetFieldValue<bool>(settingName));
                    }
                    else
                    {
                        SetSetting(settingName);
                    }
                }
            }
            foreach (var settingName in SettingListC)
            {
                using (var ds = wtdp.OpenDataset(GetSelectQuery(settingName, STypeChar.C) + uDepfilter, null, null))
                {
                    if (!ds.IsEmpty())
                    {
                        SetSetting(settingName, ds.GetFieldValue<string>(settingName));
                    }
                    else
                    {
                        SetSetting(settingName);
                    }
                }
            }
            foreach (var settingName in SettingListL)
            {
                using (var ds = wtdp.OpenDataset(GetSelectQuery(settingName, STypeChar.L) + uDepfilter, null, null))
                {
                    if (!ds.IsEmpty())
                    {
                        SetSetting(settingName, ds.GetFieldValue<int>(settingName));
                    }
                    else
                    {
                        SetSetting(settingName);
                    }
                }
            }
        }
        public virtual void WriteToDB(WTDataProvider wtdp, int AppUserId)
        {
            WriteSettingList(wtdp, AppUserId, SettingListB, STypeChar.B);
            WriteSettingList(wtdp, AppUserId, SettingListC, STypeChar.C);
            WriteSettingList(wtdp, AppUserId, SettingListL, STypeChar.L);
        }

        /// <summary>
        /// For each name the current value is read with casting; a missing value or any read error
        /// counts as null and deletes the row. Otherwise a select decides between an UPDATE limited
        /// by the user filter and an INSERT that includes the user id. settingType picks the
        /// column, so it must match the list that is passed in.
        /// </summary>
        protected void WriteSettingList(WTDataProvider wtdp, int AppUserId, List<string> settingList, STypeChar settingType)
        {
            object settingValue = null;
            var uDepfilter = UserDependent ? $" AND AppUserId = {AppUserId}" : string.Empty;

            foreach (var settingName in settingList)
            {
                try
                {
                    settingValue = GetSetting(settingName);
                }
                catch
                {
                    settingValue = null;
                }

                if (settingValue == null)
                {
                    wtdp.ExecuteNonQuery(GetDeleteQuery(settingName) + uDepfilter, null, null, false);
                }
                else
                {
                    using (var ds = wtdp.OpenDataset(GetSelectQuery(settingName, settingType) + uDepfilter, null, null))
                    {
                        wtdp.ExecuteNonQuery(GetUpdateOrInsertQuery(settingName, settingType, AppUserId, !ds.IsEmpty(), uDepfilter),
                            new[] { "@SettingVal" }, new[] { settingValue }, null, null, false);
                    }
                }
            }
        }

        /// <summary>
        /// The user filter is appended only to updates; inserts carry the user id in their column
        /// list instead.
        /// </summary>
        protected string GetUpdateOrInsertQuery(string FieldName, STypeChar settingType, int AppUserId, bool dataExists, string uDepFilter)
        {
            return ! dataExists? GetInsertQuery(FieldName, settingType, AppUserId) :
                                 GetUpdateQuery(FieldName, settingType) + uDepFilter;
        }

        protected virtual string GetUpdateQuery(string FieldName, STypeChar settingType)
        {
            return $"UPDATE {TableName} SET Val{settingType} = @SettingVal WHERE {Mode} = '{FieldName}'";
        }

        protected virtual string GetInsertQuery(string FieldName, STypeChar settingType, int AppUserId)
        {
            var uDep1 = UserDependent ? "AppUserId, " : string.Empty;
            var uDep2 = UserDependent ? AppUserId + ", " : string.Empty;
            // With user 7 this gives INSERT INTO AppUserSelections (AppUserId, [Selection], ValL)
            // VALUES(7, 'SelOwnerNr', @SettingVal).
            return $"INSERT INTO {TableName} ({uDep1}[{Mode}], Val{settingType}) VALUES({uDep2}'{FieldName}', @SettingVal)";
        }

        protected virtual string GetDeleteQuery(string FieldName)
        {
            // Callers append the user filter, for example DELETE FROM AppUserSelections WHERE
            // Selection = 'SelOwnerNr' AND AppUserId = 7.
            return $"DELETE FROM {TableName} WHERE {Mode} = '{FieldName}'";
        }

        /// <summary>
        /// Sets all setting values to null.
        /// </summary>
        protected void Flush()
        {
            // Each call passes no value and goes through the virtual SetSetting with null; the
            // registry version removes the value and raises PropertyChanged for it.
            foreach (var settingName in SettingListB)
            {
                SetSetting(settingName);
            }
            foreach (var settingName in SettingListC)
            {
                SetSetting(settingName);
            }
            foreach (var settingName in SettingListL)
            {
                SetSetting(settingName);
            }
        }
    }
}
