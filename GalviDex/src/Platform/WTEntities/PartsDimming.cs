/*
 * Records that mark a field as dimmed, either for one submask or, with MasksSubNr null, for every
 * submask. PartsDimmingCache indexes a static list, loaded once, by SortIndex. ReverseDimmingFor
 * toggles a field by deleting or inserting a database row, then updates the list and rebuilds the
 * whole index. GetDimmedFields reads the list directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviDex.Base;
// ReSharper disable InconsistentNaming

namespace GalviDex.Platform.WTEntities
{
    // ReSharper disable once RedundantExtendsListEntry
    [DBTable("PartsDimming", "ID", KeyName = "FieldName, MasksSubNr")]
    public class PartsDimming : WTDataBoundWithCompoundKey
    {
        public PartsDimming() : base(null) { }

        #region base-properties...

        /// <summary>
        /// [WTDBFieldString(FriendlyName="Datenfeld", MinimumLength = 1, MaximumLength = 255)]
        /// </summary>
        [DBFieldString(DefaultValue = null)]
        public string FieldName
        {
            get { return _fieldName; }
            // " Width " is stored as "Width"; null stays null.
            set { _fieldName = value?.Trim(); }
        }   private string _fieldName;

        /// <summary>
        /// [WTDBFieldNullableInt]
        /// </summary>
        [DBFieldNullableShort]
        public short? MasksSubNr
        {
            get { return _masksSubNr; }
            set { _masksSubNr = value; }
        }   private short? _masksSubNr;

        #endregion // base-properties...

        /// <summary>
        /// For easier Comparison/Mapping/Processing of related "subordinate masks"!
        /// </summary>
        internal    string           SortIndex
        {
            get { return GetSortIndex(FieldName, MasksSubNr); }
        }

        /// <summary>
        /// For easier Comparison/Mapping/Processing of related "subordinate masks"!
        /// </summary>
        internal static   string     GetSortIndex(string fieldName, short? masksSubNr)
        {
            // ("Width", 5) gives "Width+0000000005"; ("Width", null) gives "Width+".
            return $"{fieldName}+{masksSubNr:0000000000}";
        }
        #region API & overrides...

        // Minimum Check (e.g. for conditionalInsert)!
        public override int DBInsert() 
        {
            // The check runs after trimming, so a name made only of spaces also fails.
            if (string.IsNullOrEmpty(FieldName)) { throw new ArgumentException("FieldName must be set before. Whitespace chars are trimmed."); }
            return base.DBInsert();
        }

        public override string ToString()
        {
            return base.ToString() +
                   $", FieldName='{FieldName}', MasksSubNr={MasksSubNr}, SI={SortIndex}";
        }
        #endregion // API & overrides...

        #region IComparable...

        /// <external name="IComparable" />
        public int    CompareTo(PartsDefaults other)
        {
            return string.Compare(SortIndex, other.SortIndex, StringComparison.Ordinal);
        }
        #endregion // IComparable...
    }

    public class PartsDimmingCache : Dictionary<string, PartsDimming>
    {
        #region Singleton-Logic...

        /// <summary>
        /// Built once, on the first GetInstance call.
        /// </summary>
        private static readonly Lazy<PartsDimmingCache> instance = new Lazy<PartsDimmingCache>(() => new PartsDimmingCache().LoadData());
        public static PartsDimmingCache GetInstance() { return instance.Value; }
        #endregion // Singleton-Logic...

        #region Data-Handling...
   
        /// <summary>
        /// Loaded from the database once and shared; the private Add and Remove keep it in step
        /// with the index.
        /// </summary>
        private static readonly Lazy<WTDataBoundList<PartsDimming>> listInstance 
                            = new Lazy<WTDataBoundList<PartsDimming>>(() => new WTDataBoundList<PartsDimming>(null).LoadData());
        private static   WTDataBoundList<PartsDimming>   sourcePartsDimmingList { get { return listInstance.Value; } }

        private      PartsDimmingCache LoadData()
        {
            // Refresh PartsDimming for all requests...
            Clear();
            // A repeated FieldName and MasksSubNr pair would make Dictionary.Add throw.
            sourcePartsDimmingList.ForEach(pd => Add(pd.SortIndex, pd));
            return this;
        }
        /// <summary>
        /// These one-argument overloads change the shared list and then rebuild the whole index;
        /// the two-argument Add inside LoadData is the Dictionary's own.
        /// </summary>
        private      void              Add(     PartsDimming pd) { sourcePartsDimmingList.Add(pd);    LoadData(); }
        private      void              Remove(  PartsDimming pd) { sourcePartsDimmingList.Remove(pd); LoadData(); }
        #endregion // Data-Handling...


        #region API...

        /// <summary>
        /// A field counts as dimmed if it has a record for that submask or one for all submasks.
        /// </summary>
        private bool       IsDimmed(         string    fieldName, short? masksSubNr = null) 
        {
            var sortIndex = PartsDimming.GetSortIndex(fieldName, masksSubNr);
            if   (ContainsKey(sortIndex)) return true;
            sortIndex     = PartsDimming.GetSortIndex(fieldName,   null);
            return ContainsKey(sortIndex);
        }

        /// <summary>
        /// Includes records for all submasks, listing each field name once.
        /// </summary>
        public IEnumerable<string> GetDimmedFields(short? masksSubNr)
        {
            return sourcePartsDimmingList
                .Where(pdm => pdm.MasksSubNr == masksSubNr || pdm.MasksSubNr == null)
                .Select(pdm => pdm.FieldName).Distinct();
        }

        /// <summary>
        /// Toggles dimming: if a record applies, it is deleted, the one for the given submask first
        /// and the general one otherwise. With only a general "Width" record, calling for submask 5
        /// deletes that general record, so "Width" is no longer dimmed anywhere; a second call then
        /// adds a record just for submask 5.
        /// </summary>
        public void             ReverseDimmingFor(string  fieldName, short? masksSubNr = null)
        {
            if  (IsDimmed(fieldName, masksSubNr))
            {
                PartsDimming pdm;
                if (!TryGetValue(PartsDimming.GetSortIndex(fieldName, masksSubNr), out pdm)) pdm = this[PartsDimming.GetSortIndex(fieldName, null)];
                // The database row is deleted before the cache changes, so if the delete throws,
                // the cache stays as it was.
                pdm.DBDelete();
                Remove(pdm);
                return;
            }
            // Adds a record for the given submask, or for all submasks when masksSubNr is null.
            var pdNew = new PartsDimming {FieldName = fieldName, MasksSubNr = masksSubNr };
            pdNew.DBInsert();
            Add(pdNew);
        }

        #endregion // API...
    }
}
