/*
 * Abstract base for revisioned tool and part entities: it maps shared cutting-geometry columns to
 * properties that raise change notifications, lazily loads and caches a cut data list keyed by a
 * parent value each subclass supplies, and inserts rows inside a transaction with a key taken from
 * the last stored key. GetOperationType turns the mask number into operation flags,
 * ReplaceDataFromCatalog copies the mapped columns from a catalog row, and GetCurrentToolPart
 * resolves the active Tool or Part by entity name and fills it before returning it.
 */
using System;
using System.Data;
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public abstract class ToolAndPartBase : RevisionedEntity
    {
        #region fields, properties and non-db business logic

        /// <summary>
        /// Cache behind the CutDataList property; it is created and reloaded only there, so
        /// subclasses that set it directly skip the parent-id check until the next read.
        /// </summary>
        protected CutDataList _CutDataList;
        /// <summary>
        /// Backing store for TPCutter; nothing in this class fills it, so it stays null until a
        /// caller or subclass assigns it.
        /// </summary>
        protected Cutter _TPCutter;

        private Int16 _MaskNr;

        private string _Design;

        private string _Sort;

        private float _DMC;

        private float _CLength;

        private float _CRadius;

        private float _CWidth;

        private string _Descript;

        private Int16 _Teeth;

        private bool _NonMetric;

        #region Props
        /// <summary>
        /// Gets or sets the MaskNr.
        /// maps to DB field [MaskNr]
        /// </summary>
        [DBFieldShort]
        public virtual Int16 MaskNr
        {
            // Each mapped setter below stores the value and raises OnPropertyChanged with the
            // property name only when the new value differs from the stored one, so assigning an
            // equal value sends no notification.
            get { return _MaskNr; }
            set
            {
                if (((value != _MaskNr)
                            || (value != _MaskNr)))
                {
                    _MaskNr = value;
                    OnPropertyChanged("MaskNr");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Design.
        /// maps to DB field [Design]
        /// </summary>
        [DBFieldString(DefaultValue = null)]
        public String Design
        {
            get { return _Design; }
            set
            {
                if (((value != _Design)
                            || (value != _Design)))
                {
                    _Design = value;
                    OnPropertyChanged("Design");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Sort.
        /// maps to DB field [Sort]
        /// </summary>
        [DBFieldString(DefaultValue = null)]
        public String Sort
        {
            get { return _Sort; }
            set
            {
                if (((value != _Sort)
                            || (value != _Sort)))
                {
                    _Sort = value;
                    OnPropertyChanged("Sort");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DMC.
        /// maps to DB field [DMC]
        /// </summary>
        [DBFieldFloat]
        public float DMC
        {
            get { return _DMC; }
            set
            {
                if (((value != _DMC)
                            || (value != _DMC)))
                {
                    _DMC = value;
                    OnPropertyChanged("DMC");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CLength.
        /// maps to DB field [CLength]
        /// </summary>
        [DBFieldFloat]
        public float CLength
        {
            get { return _CLength; }
            set
            {
                if (((value != _CLength)
                            || (value != _CLength)))
                {
                    _CLength = value;
                    OnPropertyChanged("CLength");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CRadius.
        /// maps to DB field [CRadius]
        /// </summary>
        [DBFieldFloat]
        public float CRadius
        {
            get { return _CRadius; }
            set
            {
                if (((value != _CRadius)
                            || (value != _CRadius)))
                {
                    _CRadius = value;
                    OnPropertyChanged("CRadius");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CWidth.
        /// maps to DB field [CWidth]
        /// </summary>
        [DBFieldFloat]
        public float CWidth
        {
            get { return _CWidth; }
            set
            {
                if (((value != _CWidth)
                            || (value != _CWidth)))
                {
                    _CWidth = value;
                    OnPropertyChanged("CWidth");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Descript.
        /// maps to DB field [Descript]
        /// </summary>
        [DBFieldString(DefaultValue = null)]
        public String Descript
        {
            get { return _Descript; }
            set
            {
                if (((value != _Descript)
                            || (value != _Descript)))
                {
                    _Descript = value;
                    OnPropertyChanged("Descript");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Teeth.
        /// maps to DB field [Teeth]
        /// </summary>
        [DBFieldShort]
        public Int16 Teeth
        {
            get { return _Teeth; }
            set
            {
                if (((value != _Teeth)
                            || (value != _Teeth)))
                {
                    _Teeth = value;
                    OnPropertyChanged("Teeth");
                }
            }
        }

        [DBFieldBool]
        public virtual bool NonMetric
        {
            get { return _NonMetric; }
            set
            {
                if (((value != _NonMetric)
                            || (value != _NonMetric)))
                {
                    _NonMetric = value;
                    OnPropertyChanged("NonMetric");
                }
            }
        }

        #endregion Props
        /// <summary>
        /// Parent id under which this entity's cut data rows are stored; CutDataList compares it
        /// with the loaded list's ParentId to decide whether to reload.
        /// </summary>
        protected abstract int CutDataListParentValue { get; }

        /// <summary>
        /// contains a cut data list either of the current software (LanriNor or TDR for light)
        /// </summary>
        public CutDataList CutDataList
        {
            // The list is built once per instance, then reloaded whenever its ParentId no longer
            // matches CutDataListParentValue, for example after this entity moves to another
            // record with a different parent value.
            get
            {

                if (_CutDataList == null)
                {
                    _CutDataList = new CutDataList(WTDP);
                }
                if (_CutDataList.ParentId != CutDataListParentValue)
                {
                    _CutDataList.Load(CutDataListParentValue);
                    // Every loaded CutData gets this entity's current MaskNr; the copy is made
                    // only at load time, so a later MaskNr change reaches the list only after the
                    // next reload.
                    foreach (CutData cutData in _CutDataList)
                        cutData.MaskNr = this.MaskNr;
                }
                return _CutDataList;
            }
        }

        /// <summary>
        /// contains calculated cutter as either Drill, Cutter or Threading Tool - depends on Maskno
        /// </summary>
        public virtual Cutter TPCutter
        {
            get { return _TPCutter; }
            set { _TPCutter = value; }
        }
        public virtual string CutDataWTReportingLocation { get { return ""; } }

        #region Factory and Constructor

        /// <summary>
        ///  default constructor
        /// </summary>
        protected ToolAndPartBase()
        { }

        /// <summary>
        /// parameterized constructor
        /// </summary>
        /// <param name="_wtdp"></param>
        /// <param name="_activeNr"></param>
        protected ToolAndPartBase(WTDataProvider _wtdp = null, long _activeNr = 0) :
            base(_wtdp, _activeNr) { }
        #endregion
        #endregion fields, properties and non-db business logic

        #region misc and DB methods
        /// <summary>
        /// Passing zero asks DBInsert(int) to compute the next key itself instead of using a
        /// caller-supplied number.
        /// </summary>
        public override int DBInsert()
        {
            return DBInsert(0);
        }
        public int DBInsert(int newNr)
        {
            // The key lookup and the insert share one connection and transaction, so the computed
            // key is read within the same transaction that writes the row.
            DbConnection conn = WTDP.GetConnection(true, false);
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // When newNr is zero the key is the last stored key plus one, for example a last
                // key of 41 gives 42; any non-zero newNr is used as given.
                SetKeyValues(newNr == 0 ? GetLastKey(true, conn, trans, false) + 1 : newNr);
                AssignValuesToInsertParameters();
                return WTDP.ExecuteNonQuery(InsertCommand, conn, trans, true);
            }
            catch (Exception internalEx)
            {
                // Rollback can throw InvalidOperationException when the transaction has already
                // ended, so that case is swallowed and the original failure is reported.
                try
                {
                    trans.Rollback();
                }
                catch (System.InvalidOperationException)
                { }
                // The original exception is kept as the inner exception, and the message includes
                // this entity's ToString output.
                throw new WTDataBoundException(string.Format("DBInsert transaction failed for {0}, rolled back", this), internalEx);
            }
            finally
            {
                // The connection is released on success and on failure alike.
                WTDP.ReleaseConnection(conn);
            }
        }
        /// <summary>
        /// Same as ToString() in this case but also returning metric/non-metric - only of interest for the light version
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{0}, Metric={1}, DMC={2}, Teeth={3}, CWidth={4}, MaskNr={5}",
                base.ToString(), !NonMetric, DMC, Teeth, CWidth, MaskNr);
        }
        #endregion misc and DB methods

        public OperationTypes GetOperationType()
        {
            // Cases 8 to 12 and any value outside the listed ones fall through to Undefined; for
            // example MaskNr 13 returns Lathe combined with Planen.
            switch (MaskNr)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    return OperationTypes.Planen | OperationTypes.Milling;
                case 5:
                case 6:
                    return OperationTypes.Drilling | OperationTypes.Reaming | OperationTypes.Drillout;
                case 7:
                    return OperationTypes.Screw;
                case 13:
                case 14:
                    return OperationTypes.Lathe | OperationTypes.Planen;
                case 15:
                    return OperationTypes.Lathe;
                default:
                    return OperationTypes.Undefined;
            }
        }
        /// <summary>
        /// Each field goes through its property setter, so a change notification is raised for
        /// every column whose catalog value differs from the current one; the caller must supply a
        /// row that has all ten named columns.
        /// </summary>
        public virtual void ReplaceDataFromCatalog(DataRow dr)
        {
            this.MaskNr = WTDataProvider.GetFieldValue<Int16>(dr, "MaskNr");
            this.Design = WTDataProvider.GetFieldValue<String>(dr, "Design");
            this.Sort = WTDataProvider.GetFieldValue<String>(dr, "Sort");
            this.DMC = WTDataProvider.GetFieldValue<float>(dr, "DMC");
            this.CLength = WTDataProvider.GetFieldValue<float>(dr, "CLength");
            this.CRadius = WTDataProvider.GetFieldValue<float>(dr, "CRadius");
            this.CWidth = WTDataProvider.GetFieldValue<float>(dr, "CWidth");
            this.Descript = WTDataProvider.GetFieldValue<String>(dr, "Descript");
            this.Teeth = WTDataProvider.GetFieldValue<Int16>(dr, "Teeth");
            this.NonMetric = WTDataProvider.GetFieldValue<bool>(dr, "NonMetric");
        }

        /// <summary>
        /// Combines the record number and the description with a space, for example Nr 12 and
        /// Descript "Drill" give "12 Drill".
        /// </summary>
        public virtual string CutDataEntityDescription
        {
            get { return $"{Nr} {Descript}"; }
        }

        /// <summary>
        /// returns the current tool or part as ToolAndPartBase after filling the current data based on the enetityname given
        /// </summary>
        /// <param name="entityName"></param>
        /// <param name="wtdp"></param>
        /// <returns></returns>
        public static ToolAndPartBase GetCurrentToolPart(string entityName, WTDataProvider wtdp)
        {
            TempSettings tsettings = TempSettings.GetInstance();
            ToolAndPartBase returnval;
            // entityName must not be null, since Equals is called on it directly; the comparison
            // is exact and case-sensitive.
            if (entityName.Equals("Menu"))
            {
                // For "Menu" the active Tool wins, and the active Part is used only when no Tool
                // is active.
                ToolAndPartBase premval = ActiveEntity<Tool>.Instance;
                if (premval == null)
                {
                    premval = ActiveEntity<Part>.Instance;
                }
                returnval = premval;
            }
            else if (entityName.Equals("Tool"))
            {
                returnval = ActiveEntity<Tool>.Instance;
            }
            else if (entityName.Equals("Part"))
            {
                returnval = ActiveEntity<Part>.Instance;
            }
            else
            {
                // Any name other than "Menu", "Tool" or "Part" yields null, and no data is filled.
                returnval = null;
            }
            if (returnval != null)
            {
                // The resolved entity is filled with FillData(false) before it is returned, so
                // callers receive it already loaded.
                returnval.FillData(false);
            }
            return returnval;
        }
    }
}
