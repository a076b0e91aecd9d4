/*
 * Maps one NCFolders row to a revisioned entity with a CustomData child relation flagged for
 * deletion. Setters of mapped properties raise OnPropertyChanged only when the new value differs
 * from the stored one. The NCMachine referenced by NCMachineNr is resolved on first read and
 * cached until ReloadNcMachine clears it. The revision overrides give RevisionedEntity its field
 * name, label, description, table and NCFolderRevision instances, and declare that no cascaded
 * command exists. Three helpers query through WTDP: the highest No for a machine, a free folder
 * name derived from a number, and whether a file path belongs to this folder.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using GalviDex.Base;
using static GalviDex.Base.WTDataBound;


namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Represents NCFolder
    /// </summary>
    [DBTable("NCFolders", "ID", KeyName = "Nr")]
    [ChildRelation("CustomData", "NCFolderNr", false, DeleteChild = true)]
    public class NCFolder : RevisionedEntity, ITempSettingBound, ISettingBound
    {
        #region Properties

        /// <summary>
        /// Changing NCMachineNr does not clear the cached _ncMachine. Call ReloadNcMachine
        /// afterwards so the next ncMachine read resolves the new number.
        /// </summary>
        private int _NCMachineNr;
        [DBFieldInt()]
        public int NCMachineNr
        {
            get { return _NCMachineNr; }
            set
            {
                // The equality guard means reassigning the same number raises no
                // OnPropertyChanged.
                if (value != _NCMachineNr)
                {
                    _NCMachineNr = value;
                    OnPropertyChanged("NCMachineNr");
                }
            }
        }

        /// <summary>
        /// This field is the cache passed by ref to GetReferencedEntity, and null marks it as not
        /// yet resolved.
        /// </summary>
        private NCMachine _ncMachine;
        public NCMachine ncMachine
        {
            get
            {
                return GetReferencedEntity<NCMachine>(NCMachineNr, ref _ncMachine);
            }
        }
        /// <summary>
        /// Clears the cache only; no query runs until ncMachine is read again.
        /// </summary>
        public void ReloadNcMachine()
        {
            _ncMachine = null;
        }

        private string _Name;
        /// <summary>
        /// Copyable = false and the bracketed column name "[Name]" are set only on Name and No
        /// among these properties.
        /// </summary>
        [DBFieldString(Copyable = false, DBFieldName="[Name]")]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (value != _Name)
                {
                    _Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// StoredName has no DBField attribute, so the attribute-driven mapping does not cover it.
        /// It is a plain auto-property with no change notification.
        /// </summary>
        public string StoredName { get; set; }

        private int _No;
        [DBFieldInt(Copyable = false, DBFieldName = "[No]")]
        public int No
        {
            get { return _No; }
            set
            {
                if (value != _No)
                {
                    _No = value;
                    OnPropertyChanged("No");
                }
            }
        }

        private string _Descript1;
        [DBFieldString(DefaultValue = null)]
        public string Descript1
        {
            get { return _Descript1; }
            set
            {
                if (value != _Descript1)
                {
                    _Descript1 = value;
                    OnPropertyChanged("Descript1");
                }
            }
        }

        private string _Descript2;
        [DBFieldString(DefaultValue = null)]
        public string Descript2
        {
            get { return _Descript2; }
            set
            {
                if (value != _Descript2)
                {
                    _Descript2 = value;
                    OnPropertyChanged("Descript2");
                }
            }
        }

        private string _Descript3;
        [DBFieldString(DefaultValue = null)]
        public string Descript3
        {
            get { return _Descript3; }
            set
            {
                if (value != _Descript3)
                {
                    _Descript3 = value;
                    OnPropertyChanged("Descript3");
                }
            }
        }

        private string _Info1;
        [DBFieldString(DefaultValue = null)]
        public string Info1
        {
            get { return _Info1; }
            set
            {
                if (value != _Info1)
                {
                    _Info1 = value;
                    OnPropertyChanged("Info1");
                }
            }
        }

        private string _Info2;
        [DBFieldString(DefaultValue = null)]
        public string Info2
        {
            get { return _Info2; }
            set
            {
                if (value != _Info2)
                {
                    _Info2 = value;
                    OnPropertyChanged("Info2");
                }
            }
        }

        private string _Info3;
        [DBFieldString(DefaultValue = null)]
        public string Info3
        {
            get { return _Info3; }
            set
            {
                if (value != _Info3)
                {
                    _Info3 = value;
                    OnPropertyChanged("Info3");
                }
            }
        }

        private string _Info4;
        [DBFieldString(DefaultValue = null)]
        public string Info4
        {
            get { return _Info4; }
            set
            {
                if (value != _Info4)
                {
                    _Info4 = value;
                    OnPropertyChanged("Info4");
                }
            }
        }

        private string _Rem;
        [DBFieldString(DefaultValue = null)]
        public string Rem
        {
            get { return _Rem; }
            set
            {
                if (value != _Rem)
                {
                    _Rem = value;
                    OnPropertyChanged("Rem");
                }
            }
        }

        private int _NCFolderStatusNr;
        [DBFieldInt()]
        public int NCFolderStatusNr
        {
            get { return _NCFolderStatusNr; }
            set
            {
                if (value != _NCFolderStatusNr)
                {
                    _NCFolderStatusNr = value;
                    OnPropertyChanged("NCFolderStatusNr");
                }
            }
        }

        /// <summary>
        /// For byte[] the != test compares references, so assigning a new array with identical
        /// bytes still raises OnPropertyChanged, and mutating the existing array in place raises
        /// nothing.
        /// </summary>
        private byte[] _Picture;
        [DBFieldBLOB(DefaultValue = null)]
        public byte[] Picture
        {
            get { return _Picture; }
            set
            {
                if (value != _Picture)
                {
                    _Picture = value;
                    OnPropertyChanged("Picture");
                }
            }
        }

        private string _DrawingIdx;
        [DBFieldString(DefaultValue = null)]
        public string DrawingIdx
        {
            get { return _DrawingIdx; }
            set
            {
                if (value != _DrawingIdx)
                {
                    _DrawingIdx = value;
                    OnPropertyChanged("DrawingIdx");
                }
            }
        }

        private string _WorkSeq;
        [DBFieldString(DefaultValue = null)]
        public string WorkSeq
        {
            get { return _WorkSeq; }
            set
            {
                if (value != _WorkSeq)
                {
                    _WorkSeq = value;
                    OnPropertyChanged("WorkSeq");
                }
            }
        }

        private DateTime? _DateInserted;
        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? DateInserted
        {
            get
            {
                return _DateInserted;
            }
            set
            {
                // Nullable comparison: null to null counts as equal, and null to any date counts
                // as a change.
                if (value != _DateInserted)
                {
                    _DateInserted = value;
                    OnPropertyChanged("DateInserted");
                }
            }
        }

        private string _UserIDInserted;
        [DBFieldString(DefaultValue = null)]
        public string UserIDInserted
        {
            get { return _UserIDInserted; }
            set
            {
                if (value != _UserIDInserted)
                {
                    _UserIDInserted = value;
                    OnPropertyChanged("UserIDInserted");
                }
            }
        }

        /// <summary>
        /// DateModified and UserIDModified are auto-properties, so setting them raises no
        /// OnPropertyChanged, unlike DateInserted and UserIDInserted above.
        /// </summary>
        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? DateModified
        {
            get;
            set;
        }

        [DBFieldString(DefaultValue = null)]
        public string UserIDModified
        {
            get;
            set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Both constructors set EntityName to the same value after the base constructor has run.
        /// </summary>
        public NCFolder() : 
            base() 
        {
            EntityName = "NCFolder";
        }

        public NCFolder(WTDataProvider wtdp, long activeNr) : 
            base(wtdp, activeNr) 
        {
            EntityName = "NCFolder";
        }
        #endregion

        #region Revision Overrides

        /// <summary>
        /// Gets the name of the entity field name(in the revisions table) referencing this entity.
        /// For instance, for PalRevision it is "PalettesNr"
        /// </summary>
        public override string RevisionEntityFieldName
        {
            // The revisions table refers to this entity through the column NCFoldersNr (plural),
            // not NCFolderNr as in the CustomData relation.
            get { return "NCFoldersNr"; }
        }

        /// <summary>
        /// Gets the name of the entity that will be included in the revisions comment
        /// </summary>
        public override string RevisionEntityName
        {
            get { return "NCFolder"; }
        }

        /// <summary>
        /// Gets the description of the entity that will be included in the revisions comment
        /// </summary>
        public override string RevisionEntityDescription
        {
            // Joins Name and Descript1 with three spaces. Null parts concatenate as empty, so Name
            // "F1" with a null Descript1 gives "F1   ".
            get { return Name + "   " + Descript1; }
        }

        /// <summary>
        /// Gets the name of the DB table to store the revisions of the entity in
        /// </summary>
        public override string RevisionsTableName
        {
            get
            {
                // The table name is read from NCFolderRevision's DB metadata rather than written
                // here, so renaming that class's table changes this value too.
                return WTDataBound.GetDBMeta(typeof(NCFolderRevision)).TableName;
            }
        }

        /// <summary>
        /// Gets revision instance
        /// </summary>
        /// <returns></returns>
        public override RevisionBase GetRevisionInstance(WTDataProvider wtdp = null, int nr = 0)
        {
            // The provider and nr default to null and 0 and are passed straight through; nr 0
            // gives a revision not tied to an existing number.
            return new NCFolderRevision(wtdp, nr);
        }

        /// <summary>
        /// Returning false tells RevisionedEntity there is nothing cascaded. GetCascadedCommand
        /// below throws unconditionally, so the two must stay consistent.
        /// </summary>
        public override bool HasCascaded()
        {
            return false;
        }

        public override DbCommand GetCascadedCommand()
        {
            throw new WTEntityException("Error! NCFolder: the method must not be ever called!");
        }
        #endregion

        /// <summary>
        /// The SQL is built with String.Format, using TableName and the NCMachineNr parameter
        /// rather than this folder's own NCMachineNr property.
        /// </summary>
        public int GetMaxNo(int NCMachineNr)
        {
            using (WTDataSet ds = WTDP.OpenDataset(String.Format(
                    "SELECT MAX([No]) AS MaxNo FROM {0} WHERE NCMachineNr = {1};", TableName, NCMachineNr)))
            {
                // A non-empty dataset yields MaxNo read as int. An empty dataset throws
                // WTRecordNotFoundException, so the method has no fallback return value.
                if (!ds.IsEmpty())
                {
                    return ds.GetFieldValue<int>("MaxNo");
                }
                throw new WTRecordNotFoundException(String.Format(
                    "No records is found in {0} table.", TableName));
            }
        }

        /// <summary>
        /// Returns the first free name in the series "N", "N-1", "N-2", and so on, where N is
        /// FolderNr. Example: with "42" and "42-1" taken and "42-2" free, the loop runs twice and
        /// returns "42-2".
        /// </summary>
        public string GetNewFolderName(long FolderNr)
        {
            int counter = 0;
            WTDataSet ds = WTDP.OpenDataset(String.Format(
                "SELECT Name FROM {0} WHERE Name = '{1}'", TableName, FolderNr));
            // The search stops at the first gap. If "42" is free, "42" is returned even when
            // "42-1" exists.
            while (!ds.IsEmpty())
            {
                counter++;
                // Each dataset is disposed before the next query replaces the variable, and the
                // final empty one is disposed after the loop.
                ds.Dispose();
                ds = WTDP.OpenDataset(String.Format(
                    "SELECT Name FROM {0} WHERE Name = '{1}'", TableName, FolderNr + "-" + counter));
            }
            ds.Dispose();
            // A counter of 0 means the bare number was free, so no suffix is added.
            if (counter != 0)
            {
                return FolderNr.ToString() + "-" + counter;
            }
            return FolderNr.ToString();
        }

        /// <summary>
        /// Each call loads every NCObjectFiles entry for this folder's Nr and scans it, so the cost
        /// grows with the folder's file count.
        /// </summary>
        public bool ContainsFile(string FullFilePath)
        {
            NCObjectFiles ncofs = new NCObjectFiles(WTDP, this.Nr);
            ncofs.Load();
            // The path comparison is case-insensitive using the invariant culture. The paths must
            // otherwise match exactly: no normalization of separators or relative parts happens
            // here.
            return ncofs.Any(ncof => ncof.FullFilePath.Equals(FullFilePath, StringComparison.InvariantCultureIgnoreCase));
        }

        #region Class ISettingBound Implemetation
        /// <summary>
        /// This constant setting name is the same for every NCFolder.
        /// </summary>
        public string SettingName()
        {
            return "ActiveNCFolderNr";
        }
        #endregion
    }
}
