/*
 * Holds default values per field name at three scopes: for all parts (no mask), for a mask, and
 * for a submask of a mask, with the values in the AnyTypeData slots. SortIndex joins field name,
 * submask and mask into one string key. PartsDefaultsList sorts by that key, PartsDefaultsCache
 * indexes the loaded rows by it and falls back from the most to the least specific scope, and
 * PartsDefaultsTree walks the sorted list into a field → mask → submask hierarchy, adding virtual
 * parents that are never written to the database. Cache and tree share one static list loaded by
 * GetList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using GalviDex.Base;
// ReSharper disable InconsistentNaming

namespace GalviDex.Platform.WTEntities
{
    // ReSharper disable once RedundantExtendsListEntry
    [DBTable("PartsDefaults", "ID", KeyName = "Nr")]
    public class PartsDefaults : AnyTypeData, IComparable<PartsDefaults>
    {
        /// <summary>
        /// Holds the MasksSub record for _masksSubNr; FMasksSub reloads it whenever the two numbers
        /// differ.
        /// </summary>
        private short?     _masksSubNr;
        private MasksSub   _masksSub;

        private short?   _maskNr;

        /// <summary>
        /// [WTDBFieldString(MinimumLength = 1, MaximumLength = 255)]
        /// </summary>
        [DBFieldString(DefaultValue = null)]
        public string FieldName
        {
            get { return _fieldName; }
            // " Width " is stored as "Width"; null stays null.
            set { _fieldName = value?.Trim(); }
        }   private string _fieldName;

        /// <summary>
        /// Optional Virtual/Default PD-Entry independent of any MaskNr
        /// </summary>
        public bool IsVirtual;
        /// <summary>
        /// Optional Virtual/Default PD-Root
        /// </summary>
        public bool IsRoot;

        #region Tree-Logic...

        /// <summary>
        /// [WTDBFieldNullableShort]
        /// </summary>
        [DBFieldNullableShort]
        public short? MasksSubNr
        {
            get { return _masksSubNr; }
            set
            {
                // Setting the same number again skips the lookup below.
                if (_masksSubNr == value) return;
                _masksSubNr = value;
                // Clearing the submask leaves MaskNr as it was.
                if (_masksSubNr == null) return;
                // A non-null submask loads its MasksSub record and copies that record's MaskNr, so
                // MaskNr follows the submask's root mask.
                if (_maskNr == FMasksSub.MaskNr) return;
                _maskNr = FMasksSub.MaskNr;
            }
        }


        /// <summary>
        /// Always up-to-date - on request
        /// </summary>
        protected MasksSub FMasksSub {
            get
            {
                // Also matches when both are null and returns null; otherwise a differing number
                // triggers a new load through FillData.
                if (_masksSub?.Nr == MasksSubNr) return _masksSub;
                if (MasksSubNr != null)
                {
                    _masksSub = new MasksSub(WTDP, MasksSubNr.Value);
                    _masksSub.FillData();
                }
                else
                {
                    _masksSub = null;
                }
                return _masksSub;
            }
        }

        /// <summary>
        /// [WTDBFieldNullableShort]
        /// 
        /// Note: Implicitly sets MasksSubNr!
        /// </summary>
        [DBFieldNullableShort]
        public short? MaskNr
        {
            get { return _maskNr; }
            set
            {
                // Mask has to be Root of masksSub!
                if (MasksSubNr != null)
                {
                    // With a submask set, any other value is replaced by the submask's mask: for
                    // submask 5 whose mask is 12, setting MaskNr = 7 stores 12.
                    if (value != FMasksSub.MaskNr)
                    {
                        _maskNr = FMasksSub.MaskNr;
                        return;
                    }
                }
                _maskNr = value;
            }
        }
        #endregion // Tree-Logic...

        #region Value-Getters...

        /// <summary>
        /// Always true, so GetBestValueMatch accepts any existing entry whether or not its slots
        /// are filled.
        /// </summary>
        public override bool HasValue { get { return true; } }
        #endregion // Value-Getters...

        #region [Tree-Helper: Part/Mask/SubMask/Column-Flags...]

        /// <summary>
        /// PARTS: MaskNr==NULL => Column assignment regardless of mask.
        /// MASKS: MasksSubNr==NULL && MaskNr!=NULL => Column is defined for a mask (directly or as root of masksSub).
        /// SUBORDINATE MASKS: MasksSubNr!=NULL (&& MaskNr!=NULL) => Mask is subordinate to masksSub root => PD assigned to root-mask!
        /// </summary>
        public PDTREE_LEVEL TreeLevel
        {
            get
            {
                // The order of checks decides the level: a root wins first, then any record with a
                // submask is SUBMASK even if MaskNr is null, then no mask means PART.
                if (IsRoot)               { return PDTREE_LEVEL.ROOT;    }
                if (MasksSubNr.HasValue)  { return PDTREE_LEVEL.SUBMASK; }
                if (!MaskNr.HasValue)     { return PDTREE_LEVEL.PART;    }
                return                             PDTREE_LEVEL.MASK;
            }
            set
            {
                switch (value)
                {
                    case PDTREE_LEVEL.ROOT:
                        // Roots are also virtual, so DBInsert and DBUpdate skip them.
                        IsRoot = true;
                        IsVirtual = true;
                        break;
                    case PDTREE_LEVEL.PART:
                        // For a record with no submask this leaves both numbers null.
                        MaskNr = null;
                        MasksSubNr = null;
                        break;
                    case PDTREE_LEVEL.MASK:
                        MasksSubNr = null;
                        break;
                    // The submask and mask numbers must already be set by the caller.
                    case PDTREE_LEVEL.SUBMASK:
                        // nothing to do...
                        break;
                    default:
                        // Any PDTREE_LEVEL value outside the four cases throws.
                        throw new ArgumentOutOfRangeException(nameof(TreeLevel), value, null);
                }
            }
        }

        /// <summary>
        /// For easier Comparison/Mapping/Processing of related "subordinate masks"!
        /// </summary>
        internal    string           SortIndex
        {
            get { return GetSortIndex(FieldName, MaskNr, MasksSubNr); }
        }

        /// <summary>
        /// For easier Comparison/Mapping/Processing of related "subordinate masks"!
        /// </summary>
        internal static   string GetSortIndex(string fieldName, short? maskNr, short? masksSubNr)
        {
            // Numbers are padded to ten digits and null becomes empty: ("Width", 12, 5) gives
            // "Width+0000000005+0000000012", ("Width", null, null) gives "Width++". Since '+'
            // sorts before '0' in ordinal order, within one field the part entry comes first, then
            // mask entries, then submask entries, which is the order LoadTree relies on.
            return $"{fieldName}+{masksSubNr:0000000000}+{maskNr:0000000000}";
        }
        #endregion // [Tree-Helper: Part/Mask/SubMask/Column-Flags...]

        #region Overrides/Overloads...

        public override int    DBInsert()
        {
            // Virtual entries are not stored and report 0 rows.
            if (IsVirtual) { return 0; }
            // The setter has already trimmed the name, so a name made only of spaces fails here
            // too.
            if (string.IsNullOrEmpty(FieldName)) { throw new ArgumentException("FieldName must be set before. Whitespace chars are trimmed."); }
            return base.DBInsert();
        }

        public override int    DBUpdate()
        {
            if (IsVirtual) { return 0; }
            return base.DBUpdate();
        }

        public override string ToString()
        {
            return base.ToString() +
                   $", FieldName='{FieldName}', MaskNr={MaskNr}, MasksSubNr={MasksSubNr}, " +
                   $"{IsVirtual.DebugStr(", VIRTUAL")}{IsRoot.DebugStr(", ROOT")}, SI={SortIndex}";
        }
        #endregion // Overrides/Overloads...

        #region IComparable...

        /// <external name="IComparable" />
        public int    CompareTo(PartsDefaults other)
        {
            // Uses the same ordinal SortIndex order as PartsDefaultsList.DefaultSort.
            return string.Compare(SortIndex, other.SortIndex, StringComparison.Ordinal);
        }
        #endregion // IComparable...

        #region [Debug-Support...]
        /// <summary>
        /// Property for DataType-Specific Debug/Trace Execution
        /// </summary>
        public string DebugPrint { get { return StringExtensions.Repeat(' ', 4 * (int)this.TreeLevel) + this ;} }
        #endregion // [Debug-Support...]

        /// <summary>
        /// Builds an unsaved virtual entry for the same field at the requested level; LoadTree uses
        /// it when a record arrives with no parent in the list. For MASK it takes the mask of this
        /// record's submask.
        /// </summary>
        internal PartsDefaults GetVirtualParent(PDTREE_LEVEL treeLevel)
        {
            var pd = new PartsDefaults { FieldName = this.FieldName, TreeLevel = treeLevel, IsVirtual = true };
            if      (treeLevel == PDTREE_LEVEL.MASK   ) pd.MaskNr     = this.FMasksSub.MaskNr;
            return pd;
        }

        /// <summary>
        /// Test for ChildRelation (requires sorted list - use SortIndex to pre-sort!)
        /// </summary>
        internal bool IsChildOf(PartsDefaults parent)
        {
            // A root accepts any entry one level below it; otherwise the field must match and
            // either a mask entry sits under a part entry, or a submask entry sits under the mask
            // entry with the same MaskNr (submask of mask 12 under mask 12).
            return (this.TreeLevel == parent.TreeLevel + 1 && parent.IsRoot)
                || (this.FieldName == parent.FieldName && ((this.TreeLevel == PDTREE_LEVEL.MASK && parent.TreeLevel == PDTREE_LEVEL.PART)
                    || (this.MaskNr == parent.MaskNr && this.TreeLevel == PDTREE_LEVEL.SUBMASK && parent.TreeLevel == PDTREE_LEVEL.MASK)));
        }
    }



    public class PartsDefaultsList : WTDataBoundList<PartsDefaults>
    {
        /// <summary>
        /// Created with no data provider.
        /// </summary>
        public PartsDefaultsList() : base(null) { }

        /// <external name="WTDataBoundList{PartsDefaults}.DefaultSort" />
        public override void DefaultSort()
        {
            // Orders by SortIndex so that each field's part, mask and submask entries follow one
            // another.
            Sort((pd1, pd2) => string.Compare(pd1.SortIndex, pd2.SortIndex, StringComparison.Ordinal));
        }
    }

    #region PartsDefaultsCache
    public class PartsDefaultsCache : Dictionary<string, PartsDefaults>
    {
        /// <summary>
        /// Returned by GetBestMatch when no entry fits; it is virtual, so it is never saved, and
        /// its value slots are all null. One shared instance is handed to every caller.
        /// </summary>
        public static readonly PartsDefaults          DefaultPD = new PartsDefaults{IsVirtual = true};

        #region Singleton-Logic...
        /// <summary>
        /// Lazy's default mode builds the cache once on the first GetInstance call, even with
        /// concurrent callers.
        /// </summary>
        private static readonly Lazy<PartsDefaultsCache> instance = new Lazy<PartsDefaultsCache>(() => new PartsDefaultsCache().LoadData());
        public static PartsDefaultsCache GetInstance() { return instance.Value; }
        #endregion // Singleton-Logic...

        #region Data-Handling...

        private static PartsDefaultsList sourcePartsDefaultsList;
        /// <summary>
        /// Loads and sorts the list on the first call; every later call returns that same list,
        /// which the cache and the tree both use.
        /// </summary>
        public static  PartsDefaultsList GetList()
        {
            if (sourcePartsDefaultsList != null) return sourcePartsDefaultsList;
            sourcePartsDefaultsList = new PartsDefaultsList();
            sourcePartsDefaultsList.Load();
            // Sorting is skipped for an empty list.
            if (sourcePartsDefaultsList.Any()) sourcePartsDefaultsList.DefaultSort();

            return sourcePartsDefaultsList;
        }

        public PartsDefaultsCache LoadData()
        {
            // Refresh PartsDefaults for all requests...
            Clear();
            // Dictionary.Add throws on a repeated key, so two rows with the same field, mask and
            // submask stop the load.
            GetList().ForEach(pd => Add(pd.SortIndex, pd));
            return this;
        }
        #endregion // Data-Handling...

        #region API...
        public PartsDefaults GetItem(string fieldName, short? maskNr = null, short? masksSubNr = null)
        {
            // Exact lookup; a missing key throws KeyNotFoundException. maskNr and masksSubNr are
            // passed in the order GetSortIndex expects.
            return this[PartsDefaults.GetSortIndex(fieldName, maskNr, masksSubNr)];
        }

        readonly Func<PartsDefaults, bool>      defaultMatchFunc = pd => true;
        public PartsDefaults GetBestMatch(string fieldName, short? maskNr = null, short? masksSubNr = null, Func<PartsDefaults, bool> matchFunc = null)
        {
            var sortIndex = PartsDefaults.GetSortIndex(fieldName, maskNr, masksSubNr);
            // Tries three keys from specific to general and returns the first that exists and
            // passes matchFunc; for ("Width", 12, 5) these are "Width+0000000005+0000000012", then
            // "Width++0000000012", then "Width++". A submask entry's key includes its mask, so the
            // caller must pass the mask to reach it.
            if (ContainsKey(sortIndex) && (matchFunc??defaultMatchFunc)(this[sortIndex]))  return this[sortIndex];
            sortIndex = PartsDefaults.GetSortIndex(fieldName, maskNr, null);
            if (ContainsKey(sortIndex) && (matchFunc??defaultMatchFunc)(this[sortIndex]))  return this[sortIndex];
            sortIndex = PartsDefaults.GetSortIndex(fieldName, null, null);
            if (ContainsKey(sortIndex) && (matchFunc??defaultMatchFunc)(this[sortIndex]))  return this[sortIndex];

            return DefaultPD;
        }

        /// <summary>
        /// Since PartsDefaults.HasValue is always true, this filter passes every PartsDefaults
        /// entry.
        /// </summary>
        readonly Func<PartsDefaults, bool>      valueMatchFunc   = pd => pd.HasValue;
        public PartsDefaults GetBestValueMatch(string fieldName, short? maskNr = null, short? masksSubNr = null)
        {
            return GetBestMatch(fieldName, maskNr, masksSubNr, valueMatchFunc);
        }

        public IEnumerable<string> GetAvailableFields()
        {
            // Field names come from the shared list, each name once.
            return GetList().Select(pd => pd.FieldName).Distinct();
        }
        #endregion // API...
    }
    #endregion // PartsDefaultsCache

    #region PartsDefaultsTree
    public class PartsDefaultsTree : WTTree<PartsDefaults>
    {
        /// <summary>
        /// Builds the tree from the shared list, which GetList has already sorted.
        /// </summary>
        public    void LoadData() { LoadTree(PartsDefaultsCache.GetList()); }

        /// <summary>
        /// Walks the sorted list with one cursor: i moves on only when a record is attached. A
        /// record at the current node's level is tried as a sibling, one level deeper as a child;
        /// if IsChildOf fails, the cursor moves to the node GetThisOrParent finds for PART and the
        /// record is tried again. A record more than one level deeper first gets a virtual parent
        /// at the next level.
        /// </summary>
        private void LoadTree(PartsDefaultsList pdList)
        {
            var i         = 0;
            // An empty list leaves the tree empty.
            if (pdList.Count == 0) return;
            var fldName   = pdList[0].FieldName;
            WTTree<PartsDefaults> parentVal = this;
            while (i != pdList.Count)
            {
                var child    = pdList[i];
                if (child.FieldName == fldName)
                {
                    if (child.TreeLevel == parentVal.Value.TreeLevel
                    )   if (child.IsChildOf(parentVal.Parent.Value))
                        { i++; parentVal = parentVal.Parent.AddChild(child); }
                        else parentVal = parentVal.GetThisOrParent(item => item.TreeLevel == PDTREE_LEVEL.PART);
                    else if (child.TreeLevel == parentVal.Value.TreeLevel+1
                    )   if (child.IsChildOf(parentVal.Value)) 
                        { i++; parentVal = parentVal.AddChild(child    ); }
                        else parentVal = parentVal.GetThisOrParent(item => item.TreeLevel == PDTREE_LEVEL.PART);
                    else    parentVal = parentVal.AddChild(child.GetVirtualParent(parentVal.Value.TreeLevel + 1));
                }
                else
                {
                    // A new field name restarts from Root without consuming the record, so it is
                    // tried again against the new field.
                    parentVal =    Root;
                    fldName   = child.FieldName;
                }
            }
        }

        /// <summary>
        /// Writes each node's indented DebugPrint line to Trace.
        /// </summary>
        public void DebugPrint() { Traverse(pd => Trace.WriteLine(pd.DebugPrint)); }
    }
    #endregion // PartsDefaultsTree
}
