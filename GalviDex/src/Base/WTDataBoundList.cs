/*
 * Keeps a list of entities of type T in step with the database table named by their metadata. Load
 * empties the list, runs GetQuery through the data provider and fills one new item per row. It
 * then sorts the list and raises DataLoaded. DBAdd, DBRemove and DBRemoveAll run the item's own
 * insert or delete before changing the list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace GalviDex.Base
{
    /// <summary>
    /// A list of database entities of one type: Load fills it from GetQuery's rows, the DB* members
    /// change the list and the table together.
    /// </summary>
    public class WTDataBoundList<T> : List<T>, IWTDataBoundList where T : WTDataBound, new()
    {
        public WTDataProvider WTDP { get; set; }

        public event EventHandler DataLoaded;

        public WTDataBoundList(WTDataProvider wtdp = null)
        {
            // Without a provider, the default instance is used; new items get the same provider
            // through GetItemInstance.
            WTDP = wtdp ?? WTDataProvider.GetDefaultInstance();
        }

        public static WTDataBoundMetaDescriptor GetDBMeta(Type wtdbType, WTDataProvider wtdp = null) => WTDataBound.GetDBMeta(wtdbType, wtdp);

        protected WTDataBoundMetaDescriptor ItemDBMeta => GetDBMeta(typeof(T), WTDP);
        protected string ItemTableName => ItemDBMeta.TableName;
        protected string ItemKeyName => ItemDBMeta.KeyName;

        /// <summary>The key and every mapped field of the item table.</summary>
        protected virtual string GetQuery()
        {
            string fields = ItemDBMeta.GetFieldsAsString("", false, true);
            // For example, key Id, fields "A, B" and table T give "SELECT Id, A, B FROM T"; with
            // no fields, only the key is selected.
            return $"SELECT {ItemKeyName}{(string.IsNullOrEmpty(fields) ? "" : ", " + fields)} FROM {ItemTableName}";
        }

        public virtual T GetItemInstance() => new T { WTDP = WTDP };

        protected virtual void LoadDataRow(DataRow dr, WTDataBound entity, bool strictMode = true)
        {
            entity.FillDataFromSource(dr);
            // Marks the freshly read entity as unchanged, so loading alone never counts as an
            // edit.
            entity.Changed = false;
        }

        public virtual void Load()
        {
            Clear();
            using (DataTable dt = WTDP.OpenDataTable(GetQuery()))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    T item = GetItemInstance();
                    LoadDataRow(dr, item);
                    Add(item);
                }
            }
            // Sorting comes before the event, so DataLoaded handlers see the final order.
            DefaultSort();
            DataLoaded?.Invoke(this, EventArgs.Empty);
        }

        public WTDataBoundList<T> LoadData()
        {
            Load();
            return this;
        }

        public virtual void DefaultSort()
        {
        }

        /// <summary>Inserts the item and adds it; returns its key.</summary>
        public virtual long DBAdd(T item)
        {
            // The insert runs first, so an insert that throws leaves the list unchanged; a null
            // key is returned as 0.
            item.DBInsert();
            Add(item);
            return Convert.ToInt64(item.GetKeyValue() ?? 0);
        }

        public virtual void DBRemove(T item)
        {
            item.DBDelete();
            Remove(item);
        }

        public virtual void DBRemoveAll()
        {
            // Iterates over a copy of the list; if a delete throws, the list is not cleared and
            // rows deleted before it stay deleted.
            foreach (T item in ToArray()) item.DBDelete();
            Clear();
        }

        /// <summary>
        /// A foreign object of another type throws InvalidCastException here.
        /// </summary>
        void IWTDataBoundList.DBAdd(WTDataBound foreignObject) => DBAdd((T)foreignObject);

        void IWTDataBoundList.DBRemove(WTDataBound foreignObject) => DBRemove((T)foreignObject);

        public WTDataBound GetWTDataBoundInstance() => GetItemInstance();
    }
}
